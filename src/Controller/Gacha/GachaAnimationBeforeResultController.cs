/*
 * Runs the gacha draw presentation by driving an Animator, Spine skeletons, sound effects, camera
 * shake and the conversation view, and by holding the single-book and ten-book result views. A
 * caller passes the server result in through ToGachaAnimation and, for a ten-book draw,
 * PrepareTenBooksAnimation. That step sets each book's rarity and moves the first chance-up book
 * into slot chanceUpBookIndex. SetCondition copies the head-fall, single-draw and chance-up values
 * into Animator parameters, and Launch and StartAnimation then start the sequence. The remaining
 * public methods are callbacks for Animator or Spine events, state-name lookups and result
 * handling, and ResetOneBookResult ends the run. The shared state is the order of
 * gachaAllBooksResultView and currentChanceUpIndex, which SetAllBooksRarity, SwapForChanceUp and
 * ChangeLastBookToRare all read or change.
 */
namespace Alice.Controller.Gacha
{
    using Model.Card;
    using Model.Gacha;
    using Model.Mst;
    using Net.Http.Gacha;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using RenvaNix.Config;
    using RenvaNix.Core.Common;
    using RenvaNix.Manager.Sound;
    using RenvaNix.Util;
    using View.Common;
    using View.Gacha;

    /// <summary>
    /// Awake takes the Animator from this same GameObject, so one must be attached there, or every
    /// method that drives the Animator fails.
    /// </summary>
    public class GachaAnimationBeforeResultController : MonoBehaviour
    {
        #region field const

        // Animator を使うのはガチャアニメーションを終了するためだけに使っているのでスクリプト上での文字列での再生は行っていない
        private const string OpenOneBookAnimatorStateName = "OpenTenBooks";
        private const string ReleaseOneBookAnimatorStateName = "ReleaseTenBooks";
        private const string OneRareBookAnimatorStateName = "TenRareBooks";
        private const string CloseOneBookAnimatorStateName = "CloseTenBooks";

        /// <summary>
        /// SetTrigger uses this name in ResetOneBookResult to leave the result display, and it
        /// holds the same text as IsGachaEndAnimatorVariableName.
        /// </summary>
        private const string GachaEnd = "GachaEnd";

        /// <summary> アニメーション設定関連 </summary>
        private const string IsHeadFallAnimatorVariableName = "HeadFall";

        /// <summary> アニメーション設定関連 </summary>
        private const string IsOneGachaAnimatorVariableName = "OneGacha";

        /// <summary> アニメーション設定関連 </summary>
        private const string IsChanceUpAnimatorVariableName = "ChanceUp";

        /// <summary> アニメーション設定関連 </summary>
        private const string IsCanStartAnimatorVariableName = "CanStart";

        /// <summary> アニメーション設定関連 </summary>
        private const string IsGachaEndAnimatorVariableName = "GachaEnd";

        /// <summary> アニメーション設定関連 </summary>
        private const string IsAnimationStartAnimatorVariableName = "AnimationStart";

        /// <summary>
        /// Fired as a trigger by SkipConversation, so the Animator can skip the conversation while
        /// it loops.
        /// </summary>
        private const string IsSkipConversation = "SkipConversation";

        // 開始処理中のアニメーションステート遷移ですぐに開始できないのでワークアラウンドとして使用するステート名
        private const string gachaStartState = "GachaBackGround";

        /// <summary>
        /// These state names are handed out through read-only properties, and IsWaitingState checks
        /// four of them, so other code can match them against the Animator's current
        /// AnimatorStateInfo.
        /// </summary>
        private const string gachaOneEndState = "GachaOneEnd";
        private const string gachaAllEndState = "GachaAllEnd";

        private const string gachaTenBooksResultWaiting = "TenBooksResultWaiting";

        private const string gachaAnimationWaitingState = "GachaAnimationWaiting";

        private const string oneBookResultWaiting = "OneBookResultWaiting";
        private const string oneBookWaiting = "OneBookWaiting";
        private const string tenBooksWaiting = "TenBooksWaiting";

        private const string tenBooksHeadFallWaiting = "TenBooksHeadFallWaiting";

        private const string oneBookHeadFallWaiting = "OneBookHeadFallWaiting";

        /// <summary>
        /// GachaCommonBookOpenedState and GachaRareBookOpenedState expose these two names for
        /// comparing a book's opened state, one for common books and one for rare books.
        /// </summary>
        private const string gachaCommonBookOpenedState = "gch_book_open_finish_comom";

        private const string gachaRareBookOpenedState = "gch_book_open_finish_rare";

        /// <summary> チャンスアップのインデックス値 </summary>
        private const int chanceUpBookIndex = 6;

        private const int lastGachaBookIndex = 6;

        /// <summary> チャンスアップ本のインデックス（なしの場合は -1） </summary>
        private int currentChanceUpIndex = -1;

        /// <summary> ガチャを頭を落とすかどうか（true: 落とす false: 落とさない） </summary>
        [HeaderAttribute("頭が落ちるフラッグ")]
        [SerializeField]
        private bool isHeadFall = false;

        /// <summary> 1回ガチャと10回ガチャの判別 </summary>
        [HeaderAttribute("1連ガチャのフラッグ")]
        [SerializeField]
        private bool isOneGacha = false;

        /// <summary> チャンスアップ </summary>
        [SerializeField]
        [HeaderAttribute("チャンスアップ値")]
        private int chanceUpValue;

        /// <summary> 1連ガチャの本のゲームオブジェクト </summary>
        [HeaderAttribute("1連の本")]
        [SerializeField]
        private GameObject oneBook;

        /// <summary> 10連ガチャの本の配列 </summary>
        [SerializeField]
        [HeaderAttribute("10連の本")]
        private GameObject[] tenBooks;

        /// <summary> 左側のキャラクターオブジェクト </summary>
        [HeaderAttribute("キャラクター")]
        [SerializeField]
        private GameObject leftCharacter;

        /// <summary> 右側のキャラクターオブジェクト </summary>
        [SerializeField]
        private GameObject rightCharacter;

        /// <summary> カメラシェイク </summary>
        [SerializeField]
        private CameraShakeEffect cameraShakeEffect;

        /// <summary>
        /// Set from the server response in ToGachaAnimation or through the GachaMstId setter, and
        /// read only through that property.
        /// </summary>
        private int gachaMstId;

        /// <summary>
        /// Filled in Awake, and it must exist before Launch, SetCondition, StartAnimation,
        /// ResetAnimator, SkipConversation or ResetOneBookResult is called.
        /// </summary>
        private Animator animator;

        /// <summary>
        /// Each skeleton is started by its paired SpineEvent and SpineLoopEvent methods, and
        /// SpineSkeletonEvent uses it without a null check, so each one must be assigned in the
        /// Inspector.
        /// </summary>
        [SerializeField]
        private Spine.Unity.SkeletonAnimation ropeSkeletonAnimation;

        [SerializeField]
        private Spine.Unity.SkeletonAnimation obs1SkeletonAnimation;

        [SerializeField]
        private Spine.Unity.SkeletonAnimation obs2SkeletonAnimation;

        [SerializeField]
        private Spine.Unity.SkeletonAnimation obs2HeadSkeletonAnimation;

        [SerializeField]
        private Spine.Unity.SkeletonAnimation curtainSkeletonAnimation;

        /// <summary> ガチャ結果の 1 回ガチャの本 </summary>
        [SerializeField]
        private GachaBookResultView gachaOneBookResultView;

        /// <summary> ガチャ結果の複数回ガチャの本 </summary>
        [SerializeField]
        private GachaBookResultView[] gachaAllBooksResultView;

        /// <summary> ガチャすべて表示のルート・ガチャ本表示時はここをオフにして見せないようにする </summary>
        [SerializeField]
        private GameObject allBooksRoot;

        /// <summary> ガチャ演出の会話UI </summary>
        [SerializeField]
        private GachaConversationView gachaConversationView;

        /// <summary> 自動的に開かれるべきコモンの本リスト </summary>
        private IEnumerable<GachaBookResultView> gachaAllCommonBooksResultViewList = null;

        /// <summary> 自動的に開かれるべきレアの本リスト </summary>
        private IEnumerable<GachaBookResultView> gachaAllRareBooksResultViewList = null;

        /// <summary> 共通SE設定 </summary>
        private ICommonSeConfig soundConfig = null;

        #endregion field const

        #region field プロパティ用

        /// <summary> 頭が落ちるフラッグ </summary>
        public bool IsHeadFall
        {
            get { return this.isHeadFall; }
            set { this.isHeadFall = value; }
        }

        /// <summary> 1回ガチャの演出か </summary>
        public bool IsOneGacha
        {
            get { return this.isOneGacha; }
            set { this.isOneGacha = value; }
        }

        /// <summary>
        ///   チャンスアップ適用確率値を設定
        /// </summary>
        public int ChanceUpValue
        {
            // Write-only, because its only reader is SetCondition, which sends it to the ChanceUp
            // integer parameter; set it before SetCondition runs.
            set { this.chanceUpValue = value; }
        }

        /// <summary>
        ///   ガチャMstID
        /// </summary>
        public int GachaMstId
        {
            get { return this.gachaMstId; }

            set
            {
                this.gachaMstId = value;
            }
        }

        /// <summary>　ガチャの1回の本の表示結果 </summary>
        public GachaBookResultView GachaOneBookResultView
        {
            // Write-only, and GetOneGachaBook returns whatever was last assigned here or in the
            // Inspector.
            set { this.gachaOneBookResultView = value; }
        }

        /// <summary> ガチャの複数回の本の表示の結果配列 </summary>
        public GachaBookResultView[] GachaAllBooksResultView
        {
            get { return this.gachaAllBooksResultView; }
            // Arrays are references, so the getter hands back the same array that SwapForChanceUp
            // reorders in place, and callers see every swap.
            set { this.gachaAllBooksResultView = value; }
        }

        /// <summary>
        /// ガチャの複数の本・即ち、 AllBooksRoot を返す
        /// <remarks>Show の仕方が本ごとに出来ないから、ルートを外から制御する必要がある。</remarks>
        /// </summary>
        public GameObject AllBooksRoot
        {
            get
            {
                return allBooksRoot;
            }
        }

        /// <summary> ガチャの演出の会話UI </summary>
        public GachaConversationView GachaConversationView
        {
            get
            {
                return gachaConversationView;
            }

            set
            {
                gachaConversationView = value;
            }
        }

        /// <summary> ガチャ終わりの状態名 </summary>
        public string GachaOneEndState
        {
            get { return gachaOneEndState; }
        }

        /// <summary> ガチャ複数回終わりの状態名 </summary>
        public string GachaAllEndState
        {
            get { return gachaAllEndState; }
        }

        /// <summary> 10連ガチャの結果待ちのアニメーションステート名 </summary>
        public string GachaTenBooksResultWaiting
        {
            get { return gachaTenBooksResultWaiting; }
        }

        public string GachaAnimationWaitingState
        {
            get { return gachaAnimationWaitingState; }
        }

        public string OneBookResultWaiting
        {
            get { return oneBookResultWaiting; }
        }

        public string OneBookWaiting
        {
            get { return oneBookWaiting; }
        }

        public string TenBooksWaiting
        {
            get { return tenBooksWaiting; }
        }

        public string TenBooksHeadFallWaiting
        {
            get { return tenBooksHeadFallWaiting; }
        }

        public string OneBookHeadFallWaiting
        {
            get { return oneBookHeadFallWaiting; }
        }

        public string GachaCommonBookOpenedState
        {
            get { return gachaCommonBookOpenedState; }
        }

        public string GachaRareBookOpenedState
        {
            get { return gachaRareBookOpenedState; }
        }

        #endregion field プロパティ用

        #region Unity methods

        private void Awake()
        {
            // Later calls use this cached Animator and do not look it up again.
            animator = GetComponent<Animator>();

            // This replaces any reference set in the Inspector with the component on this
            // GameObject, and the result is null if it is not there, which is why BeginShake and
            // StopShake search the children.
            cameraShakeEffect = GetComponent<CameraShakeEffect>();

            // The common SE config is resolved once here, and StartAnimation and every Play*Se
            // method depend on it, so none of them may run before Awake.
            soundConfig = Aries.Common.DefaultContainer.Resolve<ICommonSeConfig>();
        }

        #endregion Unity methods

        #region method public

        public void Launch()
        {
            // Sets CanStart to true, and StartAnimation clears it to false again when it fires the
            // start trigger.
            animator.SetBool(IsCanStartAnimatorVariableName, true);
        }

        /// <summary> ガチャ演出を しない時の処理で 10 連ガチャの本の位置・トランスフォームの初期化をする </summary>
        public void ResetAllBooksTransform()
        {
            // Only ten-book draws have books to reset, so this reads isOneGacha and must run after
            // that flag is set; ToGachaAnimation keeps that order.
            if (this.isOneGacha)
            {
                return;
            }

            if (this.gachaAllBooksResultView == null)
            {
                return;
            }

            foreach (var gachaBook in gachaAllBooksResultView)
            {
                // Empty slots in the array are skipped, so a partly filled array does not stop the
                // reset.
                if (gachaBook != null)
                {
                    gachaBook.ResetTransform();
                }
            }
        }

        public void ResetAnimator()
        {
            // Jumps straight to the start state on layer 0 instead of waiting for a transition,
            // which resets where the Animator is in the sequence.
            animator.Play(gachaStartState, 0);
        }

        /// <summary>
        /// サーバーから取得した値でアニメーションの条件を設定
        /// </summary>
        public void SetCondition()
        {
            // Setting these before StartAnimation means the head-fall, single-draw and chance-up
            // values are already in the Animator when the AnimationStart trigger fires.
            animator.SetBool(IsHeadFallAnimatorVariableName, isHeadFall);
            animator.SetBool(IsOneGachaAnimatorVariableName, isOneGacha);
            animator.SetInteger(IsChanceUpAnimatorVariableName, chanceUpValue);
        }

        /// <summary> ガチャ演出開始 </summary>
        public void StartAnimation()
        {
            // Plays the launch SE first, then clears CanStart and fires AnimationStart, so the
            // start trigger is set at most once for each Launch.
            RenvaNix.Core.Common.SingletonMonoBehaviour<RenvaNix.Manager.Sound.SoundManager>.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaLaunch), false);
            animator.SetBool(IsCanStartAnimatorVariableName, false);
            animator.SetTrigger(IsAnimationStartAnimatorVariableName);
        }

        /// <summary>
        /// ガチャ演出に向けて必要な情報を外から設定する 10 連ガチャも1連ガチャも含む
        /// </summary>
        /// <param name="gachaExecRes"></param>
        /// <param name="gachaMstContainer"></param>
        public void ToGachaAnimation(GachaExecRes gachaExecRes, GachaMstContainer gachaMstContainer)
        {
            // The mode flag is assigned before ResetAllBooksTransform is called, because that
            // method returns early depending on isOneGacha.
            this.gachaMstId = gachaExecRes.gachaMstId;
            this.isOneGacha = gachaExecRes.isSingleGacha;

            // ガチャ演出会話UIに設定
            this.gachaConversationView.SetUI(gachaExecRes, gachaMstContainer);

            this.ResetAllBooksTransform();
        }

        /// <summary>
        /// 10 連ガチャの演出を行うにあたり必要な情報を外から設定
        /// </summary>
        /// <param name="isMultiGachaHeadFallAnimation">ガチャ演出で頭が落ちる可能性があるか</param>
        /// <param name="gachaExecRes"></param>
        /// <param name="gachaMstContainer"></param>
        public void PrepareTenBooksAnimation(bool isMultiGachaHeadFallAnimation, GachaExecRes gachaExecRes, GachaMstContainer gachaMstContainer)
        {
            // Books are made openable and shown before their rarity is set, and SetAllBooksRarity
            // may then swap views around, so from this point the array order can differ from the
            // order of the draw log.
            this.SetAllBooksOpenable();
            this.isHeadFall = isMultiGachaHeadFallAnimation;
            this.SetAllBooksRarity(gachaExecRes, gachaMstContainer.CardMstModelList);
        }

        /// <summary> アニメーションループ中に会話演出をスキップするようにする </summary>
        public void SkipConversation()
        {
            animator.SetTrigger(IsSkipConversation);
        }

        /// <summary> カード詳細 (1 回ガチャの本) の中身の設定をする </summary>
        public void SetOneBookResult(Dictionary<int, Sprite> cardResultImageDictionnary, CardMstModel cardMstModel)
        {
            // The parent of the card result view is turned on only after SetUI has filled it, so
            // the detail appears with its content already in place.
            this.GetOneGachaBook().GachaOneCardResultView.SetUI(cardResultImageDictionnary, cardMstModel);
            this.GetOneGachaBook().GachaOneCardResultView.transform.parent.gameObject.SetActive(true);
        }

        /// <summary> カード詳細 (複数回ガチャの本) の中身の設定をする </summary>
        public void SetOpenBookResult(Dictionary<int, Sprite> cardResultImageDictionnary, GachaCardResultView view, CardMstModel cardMstModel)
        {
            // The slot is chosen by the view's CurrentBookOrder, not by the view object itself;
            // SwapForChanceUp keeps those order values tied to array slots, so the index still
            // matches after a swap.
            this.gachaAllBooksResultView[(int)view.CurrentBookOrder].GachaCardResultView.SetUI(cardResultImageDictionnary, cardMstModel);
            this.gachaAllBooksResultView[(int)view.CurrentBookOrder].GachaCardResultView.transform.parent.gameObject.SetActive(true);
        }

        /// <summary> 1 回ガチャを押した時に誤ってカード詳細が開くのを抑止 </summary>
        public void SetOneBookResultDetailButton(bool enable)
        {
            // Does nothing during a ten-book draw, because only the single book's button is
            // handled here.
            if (!this.isOneGacha)
            {
                return;
            }

            this.GetOneGachaBook().GachaOneCardResultView.SetBookButton(enable);
        }

        /// <summary> 1 回ガチャのカード詳細を開いた時の UI で受け付けるためカメラを設定 </summary>
        public void SetOneBookCameraCanvas(Camera uiCamera)
        {
            // Does nothing during a ten-book draw.
            if (!this.isOneGacha)
            {
                return;
            }

            this.GetOneGachaBook().GachaOneCardResultView.SetCanvasCamera(uiCamera);
        }

        /// <summary> 10 連ガチャのカード詳細を開いた時の UI で受け付けるためカメラを設定 </summary>
        public void SetAllBooksCameraCanvas(Camera uiCamera)
        {
            foreach (var bookView in this.gachaAllBooksResultView)
            {
                bookView.GachaCardResultView.SetCanvasCamera(uiCamera);
            }
        }

        public void ResetOneBookResult()
        {
            // Shows the scene event mask before the result views are hidden and the GachaEnd
            // trigger fires.
            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            if (this.isOneGacha)
            {
                // The single book's card detail is hidden only in single-draw mode, because only
                // then is that book in use.
                this.GetOneGachaBook().GachaOneCardResultView.transform.parent.gameObject.SetActive(false);
            }

            // 1 回ガチャ・10 連ガチャどちらでも表示している可能性があるので共通でオフ
            this.allBooksRoot.gameObject.SetActive(false);

            this.animator.SetTrigger(GachaEnd);
        }

        #endregion method public

        #region method private

        private GachaBookResultView GetOneGachaBook()
        {
            return this.gachaOneBookResultView;
        }

        #endregion method private

        public void RopeSpineEvent(string animationName)
        {
            this.SpineSkeletonEvent(this.ropeSkeletonAnimation, animationName);
        }

        public void RopeSpineLoopEvent(string animationName)
        {
            this.SpineSkeletonEvent(this.ropeSkeletonAnimation, animationName, true);
        }

        public void Obs1SpineEvent(string animationName)
        {
            this.SpineSkeletonEvent(this.obs1SkeletonAnimation, animationName);
        }

        public void Obs1SpineLoopEvent(string animationName)
        {
            this.SpineSkeletonEvent(this.obs1SkeletonAnimation, animationName, true);
        }

        public void Obs2SpineEvent(string animationName)
        {
            this.SpineSkeletonEvent(this.obs2SkeletonAnimation, animationName);
        }

        public void Obs2SpineLoopEvent(string animationName)
        {
            this.SpineSkeletonEvent(this.obs2SkeletonAnimation, animationName, true);
        }

        public void Obs2HeadSpineEvent(string animationName)
        {
            this.SpineSkeletonEvent(this.obs2HeadSkeletonAnimation, animationName);
        }

        public void Obs2HeadSpineLoopEvent(string animationName)
        {
            this.SpineSkeletonEvent(this.obs2HeadSkeletonAnimation, animationName, true);
        }

        public void CurtainSpineEvent(string animationName)
        {
            this.SpineSkeletonEvent(this.curtainSkeletonAnimation, animationName);
        }

        public void CurtainSpineLoopEvent(string animationName)
        {
            this.SpineSkeletonEvent(this.curtainSkeletonAnimation, animationName, true);
        }

        /// <summary>
        /// <para>
        /// 1 連ガチャの本のレア・コモンを設定
        /// レアの場合（isRare が true）
        /// </para>
        /// </summary>
        /// <param name="isRare"></param>
        public void SetOneBookRarity(bool isRare)
        {
            // Skipped when no single book view is assigned; the second argument is true here,
            // while the ten-book path in SetAllBooksRarity passes false.
            if (this.gachaOneBookResultView != null) 
            {
                this.gachaOneBookResultView.SetBook(isRare, true);
            }
        }

        /// <summary>
        /// <para> 10 回ガチャの複数の本のレア・コモンの設定を行う</para>
        /// </summary>
        /// <param name="gachaExecRes">どの本が当たったのか</param>
        public void SetAllBooksRarity(GachaExecRes gachaExecRes, IEnumerable<CardMstModel> cardMstModelList)
        {
            // チャンスアップの1枚 の抜けているレアに差し替えて表示するため値を初期化
            this.currentChanceUpIndex = -1;

            // Expects gachaAllBooksResultView to have at least as many slots as there are log
            // entries, since slot i is indexed directly.
            for (int i = 0; i < gachaExecRes.gachaDetailLog.Count(); i++)
            {
                // カードモデル取得
                var cardMstModel = cardMstModelList.Where(item => item.CardMstId == gachaExecRes.gachaDetailLog[i].objectId).FirstOrDefault();

                gachaAllBooksResultView[i].SetBook(cardMstModel.IsRareCard(), false);

                // Only the first chance-up entry is kept; for example, if log entries 3 and 8 are
                // both chance-up, currentChanceUpIndex becomes 3.
                if (this.currentChanceUpIndex == -1 && gachaExecRes.gachaDetailLog[i].isChanceUp != 0)
                {
                    this.currentChanceUpIndex = i;
                }
            }

            // With no chance-up entry the index stays -1, so no swap or re-initialisation happens
            // and each book keeps the rarity taken from its own log entry.
            if (this.currentChanceUpIndex >= 0) 
            {
                // チャンスアップ本は右端に移動する必要があるので位置の入れ替えを行う
                if (this.currentChanceUpIndex != chanceUpBookIndex) 
                {
                    // SwapForChanceUp moves the view at currentChanceUpIndex into slot
                    // chanceUpBookIndex and brings the view from that slot back to
                    // currentChanceUpIndex.
                    this.SwapForChanceUp();
                    
                    // チャンスアップ本の位置を変えたので右端のチャンスアップ本がガチャログの右端と一致しないので修正
                    // カードモデル取得
                    var cardMstModel = cardMstModelList.Where(item => item.CardMstId == gachaExecRes.gachaDetailLog[chanceUpBookIndex].objectId).FirstOrDefault();

                    // After the swap, the view in slot chanceUpBookIndex is the chance-up view,
                    // and it is checked against the rarity of log entry chanceUpBookIndex.
                    this.gachaAllBooksResultView[chanceUpBookIndex].CheckSwapedBook(cardMstModel.IsRareCard());
                }

                // チャンスアップ本は UR 確定、演出では右端に移動したためコモン表面アニメーションとなるためここでチャンスアップ本初期化
                gachaAllBooksResultView[currentChanceUpIndex].SetBook(false, false);
            }
        }

        public void SwapForChanceUp(bool reset = false)
        {
            // Returns without doing anything when there is no chance-up book or it is already in
            // the target slot.
            if (this.currentChanceUpIndex < 0 || this.currentChanceUpIndex == chanceUpBookIndex)
            {
                return;
            }

            // Swapping is its own inverse, so calling this again with the same index puts the
            // views back in their first slots.
            var temporaryView = gachaAllBooksResultView[currentChanceUpIndex];
            gachaAllBooksResultView[currentChanceUpIndex] = gachaAllBooksResultView[chanceUpBookIndex];
            gachaAllBooksResultView[chanceUpBookIndex] = temporaryView;

            // The CurrentBookOrder values are swapped back so that each order value stays with its
            // slot; for example, view A with order 2 in slot 2 and view B with order 6 in slot 6
            // become B with order 2 in slot 2 and A with order 6 in slot 6.
            var bookEnumeration = gachaAllBooksResultView[currentChanceUpIndex].GachaCardResultView.CurrentBookOrder;
            gachaAllBooksResultView[currentChanceUpIndex].GachaCardResultView.CurrentBookOrder = gachaAllBooksResultView[chanceUpBookIndex].GachaCardResultView.CurrentBookOrder;
            gachaAllBooksResultView[chanceUpBookIndex].GachaCardResultView.CurrentBookOrder = bookEnumeration;

            // Passing reset as true clears the index after swapping back, so later calls to
            // SwapForChanceUp and ChangeLastBookToRare see no chance-up book.
            if (reset) 
            {
                this.currentChanceUpIndex = -1;
            }
        }

        public void ResetAllBooks() 
        {
            foreach (var gacha in this.gachaAllBooksResultView) 
            {
                // Assumes there are no null entries, unlike ResetAllBooksTransform, which skips
                // them.
                gacha.Reset();
            }
        }

        /// <summary>
        ///   10 連ガチャの本を Openable 状態にし、ガチャ演出の時に表示する
        /// </summary>
        public void SetAllBooksOpenable()
        {
            foreach (var gachaBook in gachaAllBooksResultView)
            {
                // Each book is made openable and its card result parent is turned on, so every
                // slot is visible during the presentation.
                gachaBook.GachaCardResultView.SetOpenable();
                gachaBook.GachaCardResultView.transform.parent.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// <para>
        /// チャンスアップした本をレアカードに変更する
        /// </para>
        /// </summary>
        public void ChangeLastBookToRare() 
        {
            // Logs a warning and returns when no chance-up book was recorded, or when a reset swap
            // has already cleared it.
            if (this.currentChanceUpIndex < 0) 
            {
                Debug.LogWarning("ChangeLastBookToRareにてcurrentChanceUpIndexが不正");
                
                return;
            }

            // Turning the GameObject off and on around ChangeRarity makes Unity run its
            // components' disable and enable callbacks again after the rarity changes.
            gachaAllBooksResultView[currentChanceUpIndex].gameObject.SetActive(false);
            gachaAllBooksResultView[currentChanceUpIndex].ChangeRarity();
            gachaAllBooksResultView[currentChanceUpIndex].gameObject.SetActive(true);
        }

        #region method SE

        public void PlayOpenBookSe()
        {
            // Each Play*Se method plays one fixed common SE, looked up through soundConfig.
            SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaBookOpen), false);
        }

        public void PlayOneBookFallSe()
        {
            SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaOneBookFall), false);
        }

        public void PlayAllBooksFallSe()
        {
            SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaAllBooksFall), false);
        }

        public void PlayNormalCharactersFallSe()
        {
            SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaCharacterFall), false);
        }

        public void PlayTenBooksFlySe()
        {
            SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaTenBooksFly), false);
        }

        public void PlayBookSwapSe()
        {
            SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaSceneBookSwap), false);
        }

        public void PlayGachaSceneSe(int pattern)
        {
            // Patterns 1 to 4 each map to one scene SE; any other value only logs a warning and
            // plays nothing, so 0 or 5 stays silent.
            switch (pattern)
            {
                case 1:
                    SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaScene1), false);
                    break;
                case 2:
                    SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaScene2), false);
                    break;
                case 3:
                    SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaScene3), false);
                    break;
                case 4:
                    SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeGachaScene4), false);
                    break;
                default:
                    Debug.LogWarning("PlayGachaSceneSe 不明のID: " + pattern);
                    break;
            }
        }

        #endregion

        private void SpineSkeletonEvent(Spine.Unity.SkeletonAnimation skeletonAnimation, string animationName, bool loop = false)
        {
            // Only the object's own active flag is checked, so a skeleton under an inactive parent
            // stays hidden even after this.
            if (!skeletonAnimation.gameObject.activeSelf)
            {
                skeletonAnimation.gameObject.SetActive(true);
            }

            // Replaces whatever is playing on track 0, so a loop started earlier on that skeleton
            // is cut off by the next call.
            skeletonAnimation.state.SetAnimation(0, animationName, loop);
        }

        private void OnCompleteSpineAnim(Spine.AnimationState state, int trackIndex, int loopCount)
        {
        }

        public void SetTimeScale(float timeScale)
        {
            // Limited to the range 0 to 1, so 2.5 becomes 1 and -1 becomes 0; Time.timeScale is
            // global and slows or pauses the whole game, not just this presentation.
            timeScale = Mathf.Clamp(timeScale, 0.0f, 1.0f);
            Time.timeScale = timeScale;
        }

        public void BeginShake()
        {
            // Falls back to a search in the children when Awake's GetComponent found nothing on
            // this object; the Unity null check also treats a missing-component placeholder as
            // null.
            if (this.cameraShakeEffect == null)
            {
                this.cameraShakeEffect = GetComponentInChildren<CameraShakeEffect>();
            }

            // If neither this object nor its children have a CameraShakeEffect, the field is still
            // null here and the call fails.
            this.cameraShakeEffect.Shake();
        }

        public void StopShake()
        {
            if (this.cameraShakeEffect == null)
            {
                this.cameraShakeEffect = GetComponentInChildren<CameraShakeEffect>();
            }

            this.cameraShakeEffect.Stop();
        }

        /// <summary> 10 連ガチャのカード詳細を開けられなかうようにする </summary>
        public void SetAllBookEnable(bool enable)
        {
            foreach (var gachaBook in gachaAllBooksResultView)
            {
                // Applies the same enable value to every ten-book card button, for example to
                // block opening card details while the presentation is running.
                gachaBook.GachaCardResultView.SetBookButton(enable);
            }
        }

        public bool AllBookOpen()
        {
            // Returns false at the first unopened book; an empty array returns true.
            foreach (var bookView in this.gachaAllBooksResultView)
            {
                if (!bookView.GachaCardResultView.Opened)
                {
                    return false;
                }
            }

            return true;
        }

        public GachaBookResultView GetNextAutomaticOpenBook() 
        {
            // Unopened common books come first, in order of InitialBookOrder, so a swap for
            // chance-up does not change the order of automatic opening; for example, unopened
            // common books with initial orders 4 and 1 return the one with order 1.
            gachaAllCommonBooksResultViewList = gachaAllBooksResultView.Where(item => !item.GachaCardResultView.IsRare && !item.GachaCardResultView.Opened).OrderBy(item => item.GachaCardResultView.InitialBookOrder);
            
            if (!CollectionUtil.IsNullOrEmpty(gachaAllCommonBooksResultViewList))
            {
                return gachaAllCommonBooksResultViewList.FirstOrDefault();
            }

            // Rare books are considered only once no unopened common book is left, so rare books
            // always open after the common ones.
            gachaAllRareBooksResultViewList = gachaAllBooksResultView.Where(item => item.GachaCardResultView.IsRare && !item.GachaCardResultView.Opened).OrderBy(item => item.GachaCardResultView.InitialBookOrder);

            if (!CollectionUtil.IsNullOrEmpty(gachaAllRareBooksResultViewList)) 
            {
                return gachaAllRareBooksResultViewList.FirstOrDefault();
            }

            // Null means every book is open, the same case in which AllBookOpen returns true.
            return null;
        }

        /// <summary>
        /// ガチャアニメーションの会話文の見た目・会話文の次へ アニメーションで使う
        /// </summary>
        public void NextConversation()
        {
            // Moves the conversation view to its next line, for use from the animation.
            this.gachaConversationView.Next();
        }

        /// <summary> アニメーションで使う </summary>
        public void EndConversation()
        {
            this.gachaConversationView.End();
        }

        public bool IsWaitingState(AnimatorStateInfo stateInfo) 
        {
            // Covers only the plain and head-fall waiting states for the single book and the ten
            // books; OneBookResultWaiting and TenBooksResultWaiting are not counted as waiting
            // here.
            return stateInfo.IsName(oneBookWaiting) || stateInfo.IsName(oneBookHeadFallWaiting) || stateInfo.IsName(tenBooksHeadFallWaiting) || stateInfo.IsName(tenBooksWaiting);
        }
    }
}
