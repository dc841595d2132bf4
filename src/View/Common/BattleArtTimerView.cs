/*
 * Shows a countdown panel for an art boost used in a quest or guild battle. ActiveTimer fills in
 * the panel, slides it 150 units sideways and starts PrepareAsync. PrepareAsync counts down to
 * artStartTime, switches the panel into buff mode, plays the start sound and cutin, then chains
 * PlayAsync. PlayAsync counts down to artEndTime and then tells the UI manager that the art no
 * longer affects skills. Time is kept locally: nowTime is seeded by the caller and advanced each
 * LateUpdate, and the coroutines compare it with the start and end times and write diffTime for
 * display. One Init overload matching battleType must be called before ActiveTimer, because each
 * branch uses only the manager for its battle type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System;
using DG.Tweening;
using Aries.Common;
using Alice.Controller.Common;
using Alice.AssetBundle.Art;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgBattle;
using Alice.EventHandler.QuestBattle;
using Alice.Manager.GvgBattle;
using Alice.Model.Art;
using Alice.Model.Character;
using Alice.Model.GvgBattle;
using Alice.Model.Skill;
using Alice.Manager.Se;
using Alice.Manager.QuestBattle;
using RenvaNix.Core.Extension;

namespace Alice.View.Common
{
    /// <summary>
    /// バトルのアーティファクトブーストタイマー
    /// </summary>
    public class BattleArtTimerView : MonoBehaviour
    {
        // ユーザーID用モデル
        private Model.User.UserModel userModel;

        // バトルの種類
        [SerializeField] private CurrentBattleType battleType;

        // タイマーテキスト
        [SerializeField] private Text timerText;

        // 準備中マスク
        [SerializeField] private GameObject waitingMask;

        // ボタン
        [SerializeField] private GameObject button;

        // Art画像
        [SerializeField] private GameObject prepareImage;

        // バフ中画像
        [SerializeField] private GameObject buffImage;

        // バフ中エフェクト
        [SerializeField] private GameObject buffEffect;

        // 画面抜けたら非表示にするために
        [SerializeField] private ArtListViewBase artButtonGroup;

        [SerializeField] private GameObject nightmareUserName;

        // ギルド戦用継承クラス
        private GvgBattleUiManager gvgUiManager;

        // クエストバトル用継承クラス
        private QuestBattleUiManager questUiManager;

        // プレイするプレイヤー名
        private string playerName = string.Empty;

        /// <summary>
        /// Local copy of the battle clock. ActiveTimer seeds it, LateUpdate advances it by frame
        /// time, and both countdown loops compare against it.
        /// </summary>
        private System.DateTime nowTime;

        private System.DateTime artStartTime;

        private System.DateTime artEndTime;

        // Artマスターモデル
        private ArtMstModel artMstModel;

        // 状態管理
        private bool isArtStart = false;

        /// <summary>
        /// True while the panel is on display. ActiveTimer sets it and DisableTimer clears it;
        /// DisableTimerHide and PrepareAsync read it to decide whether to hide the panel or skip
        /// buff mode.
        /// </summary>
        public bool viewCheck = false;

        // 表示したキャラモデル
        private CharacterModel characterModel;

        // 出る位置
        [SerializeField]
        private bool isOwn = false;

        /// <summary>
        /// Resting local position captured in Awake. The shown position is derived from it, and
        /// DisableTimer slides back to it.
        /// </summary>
        private Vector3 beforePosition;
        private Vector3 viewPosition;
        /// <summary>
        /// Remaining time, written each frame by PrepareAsync (until start) and then PlayAsync
        /// (until end); LateUpdate formats it.
        /// </summary>
        private System.TimeSpan diffTime;

        /// <summary>
        /// Id of the art currently on display; ActiveTimer compares it with the incoming id to
        /// reject a repeat while shown.
        /// </summary>
        public int artMstID { get; private set; }

        public int usedPlayerID { get; private set; }

        public int guildID { get; private set; }

        /// <summary>
        /// Set through GameStatusEnd. When true, both countdown loops stop at their next frame
        /// without running the end handling in PlayAsync.
        /// </summary>
        private bool isEnd = false;

        /// <summary>
        /// Awake
        /// </summary>
        private void Awake()
        {
            // The position is recorded before hiding, so every slide animation has the same home
            // point.
            beforePosition = transform.localPosition;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Used for Gvg battles; questUiManager is left untouched, so only the Gvg branches below
        /// have a manager to call.
        /// </summary>
        public void Init(GvgBattleUiManager gvgUiManager, Model.User.UserModel userModel)
        {
            this.gvgUiManager = gvgUiManager;
            this.userModel = userModel;
        }

        /// <summary>
        /// Used for Quest battles; gvgUiManager is left untouched, and PlayAsync sends every
        /// non-Quest type to gvgUiManager.
        /// </summary>
        public void Init(QuestBattleUiManager questUiManager, Model.User.UserModel userModel)
        {
            this.questUiManager = questUiManager;
            this.userModel = userModel;
        }

        // タイマー表示の更新
        private void LateUpdate()
        {
            if (isOwn)
            {
                // TimeSpan.Minutes drops whole hours, so 125 seconds shows "02:05" while 65
                // minutes shows "05:00".
                diffTime = diffTime < TimeSpan.Zero ? TimeSpan.Zero : diffTime;
                timerText.text = string.Format("{0:D2}:{1:D2}", diffTime.Minutes, diffTime.Seconds);
            }
            // The clock advances every frame even when the text is not shown (enemy side), because
            // the coroutines still read it. It does not advance while the object is inactive.
            nowTime = nowTime.AddSeconds(Time.deltaTime);
        }
        
        /// <summary>
        /// Start, end and the later of the passed and local clocks are stored before the duplicate
        /// check. A repeat call for the art already shown therefore still updates its times while
        /// returning false.
        /// </summary>
        public bool ActiveTimer(int artMstID, int usedPlayerID, int guildID, System.DateTime nowTime, System.DateTime artStartTime, System.DateTime artEndTime)
        {
            this.artStartTime = artStartTime;
            this.artEndTime   = artEndTime;
            this.nowTime      = nowTime > this.nowTime ? nowTime : this.nowTime;

            // ターンオーバーで悪魔無双が二回発動するが、三回目以降は判定通さない用
            if (viewCheck && this.artMstID == artMstID) return false;
            viewCheck = true;
            // Once the call is accepted, the caller's time replaces the local clock outright, even
            // if it is earlier than the value kept above.
            this.nowTime = nowTime;
            gameObject.SetActive(true);
            this.artMstID = artMstID;
            this.usedPlayerID = usedPlayerID;
            this.guildID = guildID;
            buffEffect.SetActive(false);
            waitingMask.SetActive(true);
            // タイマーの表示（時間があとどのくらいなのか）
            if (nowTime > artStartTime)
            {
                // 再起動時にした時に解除
                Debug.Log(ObjectExtension.WithColor("Own Nightmare Already Started", "yellow"));
                // The buff is already running, so the panel goes straight to buff mode and the use
                // popup below is skipped. PrepareAsync's loop then exits at once, but its start
                // sound and cutin still play.
                isArtStart = true;
                ChangeTimerMode();
            } else {
                isArtStart = false;
            }

            // スキル発動時に発動するボイスを再生
            if (userModel.UserId == usedPlayerID)
            {
                // The voice plays only for the user who used the art. The request is sent as an
                // event to the controller object for the current battle type.
                switch (battleType)
                {
                    case CurrentBattleType.Quest:
                        ExecuteEvents.Execute<Alice.EventHandler.QuestBattle.IQuestBattlePlayEventHandler>(Controller.Common.BaseController.Instance.gameObject, null,
                            (controller, edata) =>
                            {
                                controller.OnPlayArtVoice();
                            });
                        break;
                    case CurrentBattleType.Gvg:
                        ExecuteEvents.Execute<Alice.EventHandler.GvgBattle.IGvgBattlePlayEventHandler>(Controller.Common.BaseController.Instance.gameObject, null,
                            (controller, edata) =>
                            {
                                controller.OnPlayArtVoice();
                            });
                        break;
                }
            }
            // The icon loads asynchronously; a null result keeps whatever sprite prepareImage
            // already had.
            artMstModel = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(artMstID);
            StartCoroutineFromController(AriesSingleton<ArtAssetLoader>.Instance.LoadArtIconSprite(artMstModel.Kind, artMstModel.KindDetail, artMstModel.Attribute, artMstModel.ModeType,
                (res) =>
                {
                    // スプライトを代入
                    if (res != null) prepareImage.GetComponent<Image>().sprite = res;
                })
            );
            // キャラクターモデルの取得とプレイヤー名前取得
            switch (battleType)
            {
                case CurrentBattleType.Quest:
                    // Quest members are looked up by user id on the Lhs side only.
                    var member = AriesSingleton<Model.QuestBattle.QuestBattleMemberModelRepository>.Instance.FindByUserIdAndSide(usedPlayerID, Config.Battle.SideType.Lhs);
                    characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(member.CharacterMstId);
                    playerName = member.Name;
                break;
                case CurrentBattleType.Gvg:
                    var gvgMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(usedPlayerID);
                    characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(gvgMember.characterMstId);
                    playerName = gvgMember.Name;                
                break;
            }

            // 画面表示
            switch (battleType)
            {
                case CurrentBattleType.Quest:
                    // Own side before the start opens the use popup with true; PrepareAsync later
                    // calls it with false when the buff begins.
                    if (isOwn && !isArtStart)
                        questUiManager.ArtUsePopup(true, artMstModel, playerName, characterModel);
                    // These values go to the panel's button so a tap can ask for the detail of
                    // this art and user.
                    button.GetComponent<QuestSummonSkillBuffButtonView>().usedPlayerID = usedPlayerID;
                    button.GetComponent<QuestSummonSkillBuffButtonView>().isOwn = isOwn;
                    button.GetComponent<QuestSummonSkillBuffButtonView>().artMstId = artMstID;
                break;
                case CurrentBattleType.Gvg:
                    if (isOwn && !isArtStart)                
                        gvgUiManager.ArtUsePopup(true, artMstModel, playerName, characterModel);
                    button.GetComponent<BattleSummonSkillBuffButtonView>().artCallPlayerID = usedPlayerID;
                    button.GetComponent<BattleSummonSkillBuffButtonView>().isOwnSide = isOwn;
                    button.GetComponent<BattleSummonSkillBuffButtonView>().artMstId = artMstID;
                    button.GetComponent<BattleSummonSkillBuffButtonView>().guildIDCheck = guildID;                    
                break;
            }

            if(isOwn)
            {
                // The own timer slides 150 units right of its resting position and the enemy timer
                // 150 units left, over 0.5 seconds.
                viewPosition = new Vector3(beforePosition.x + 150f, beforePosition.y, beforePosition.z);
            } else {
                viewPosition = new Vector3(beforePosition.x - 150f, beforePosition.y, beforePosition.z);                
            }

            transform.DOLocalMove(viewPosition, 0.5f).SetEase(Ease.OutSine);
            StartCoroutineFromController(PrepareAsync());
            return true;
        }

        /// <summary>
        /// 非表示にする
        /// </summary>
        public void DisableTimer()
        {
            // This does nothing unless the panel is shown. Setting nowTime to artEndTime makes a
            // running loop see its target reached on the next frame, so PlayAsync runs its end
            // handling. The slide back starts after 0.5 s and lasts 0.5 s, ending as the 1.0 s
            // hide fires.
            if (!viewCheck) return;
            viewCheck = false;
            nowTime = artEndTime;
            StartCoroutineFromController(DisableTimerHide(1.0f));
            transform.DOLocalMove(beforePosition, 0.5f).SetDelay(0.5f).SetEase(Ease.InQuad);
        }

        private IEnumerator DisableTimerHide(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            // If ActiveTimer reopened the panel during the wait, viewCheck is true again and the
            // object stays visible.
            if(!viewCheck)
                gameObject.SetActive(false);
        }

        /// <summary>
        /// Switches the panel to buff mode by showing the effect and hiding the waiting mask. It
        /// returns early once the effect is active, so the second call from PrepareAsync after
        /// ActiveTimer changes nothing.
        /// </summary>
        public void ChangeTimerMode()
        {
            // バフ中に変える処理
            if (buffEffect.activeInHierarchy) return;
            buffEffect.SetActive(true);
            waitingMask.SetActive(false);
        }

        /// <summary>
        /// Passing true makes both countdown loops stop on their next frame.
        /// </summary>
        public void GameStatusEnd(bool status)
        {
            isEnd = status;
        }

        private System.Collections.IEnumerator PrepareAsync()
        {
            prepareImage.SetActive(true);

            // True only on the first frame, so UpdateArtCardStatus receives the init flag once per
            // countdown.
            var isInit = true;
            while (artStartTime > nowTime) {

                // Leaving here ends the sequence: PlayAsync is never started, so ArtAffectToSkill
                // is not called.
                if (artButtonGroup == null || isEnd) yield break;
                diffTime = artStartTime - nowTime;
                if (isOwn)
                    artButtonGroup.UpdateArtCardStatus(true, isInit);
                isInit = false;
                yield return null;
            }

            // If DisableTimer closed the timer during preparation, buff mode is skipped and only
            // PlayAsync's end handling runs (it frees the art cards).
            if (!viewCheck)
            {
                StartCoroutineFromController(PlayAsync());
                yield break;
            }

            // バフ中モードに変えるので、Timerのbg等でサブで変える用
            ChangeTimerMode();

            // 悪魔競演開始時SE
            SeManager.PlayNightmareSe("se_gvg");

            // 開始時の処理
            if (isOwn)
            {
                Debug.Log(ObjectExtension.WithColor("Own Nightmare Buff Start", "yellow"));
                switch (battleType)
                {
                    case CurrentBattleType.Quest:
                        // Own side closes the use popup opened in ActiveTimer, then plays the
                        // cutin with the own flag set.
                        questUiManager.ArtUsePopup(false, artMstModel, playerName, characterModel);
                        StartCoroutineFromController(questUiManager.SummonCutinStart(true, artMstID));
                    break;
                    case CurrentBattleType.Gvg:
                        gvgUiManager.ArtUsePopup(false, artMstModel, playerName, characterModel);
                        StartCoroutineFromController(gvgUiManager.SummonCutinStart(true, artMstID));
                    break;
                }

            } else {
                Debug.Log(ObjectExtension.WithColor("Enemy Nightmare Buff Start", "yellow"));
                switch (battleType)
                {
                    case CurrentBattleType.Quest:
                        // Enemy side plays only the cutin, with the own flag false; no popup is
                        // involved.
                        StartCoroutineFromController(questUiManager.SummonCutinStart(false, artMstID));
                    break;
                    case CurrentBattleType.Gvg:
                        StartCoroutineFromController(gvgUiManager.SummonCutinStart(false, artMstID));
                    break;
                }
            }
            
            // タイマースタートの処理
            StartCoroutineFromController(PlayAsync());
        }

        /// <summary>
        /// Counts down to artEndTime. It then reports the art's end through ArtAffectToSkill, and
        /// on the own side frees the art cards with UpdateArtCardStatus(false, true).
        /// </summary>
        private System.Collections.IEnumerator PlayAsync()
        {
            while (artEndTime > nowTime)
            {
                if (artButtonGroup == null || isEnd) yield break;
                diffTime = artEndTime - nowTime;
                if (isOwn)
                    artButtonGroup.UpdateArtCardStatus(true, false);
                yield return null;
            }

            Debug.Log(ObjectExtension.WithColor("Nightmare Buff End", "yellow"));
            
            // 終了時の処理
            if (battleType == CurrentBattleType.Quest)
            {
                questUiManager.ArtAffectToSkill(artMstID, false);
            } else {
                gvgUiManager.ArtAffectToSkill(artMstID, false);
            }

            if (isOwn)
                artButtonGroup.UpdateArtCardStatus(false, true);
        }

        /// <summary>
        /// ゲームコントローラー上でコルーチンを走らせる
        /// </summary>
        /// <param name="coroutine">コルーチン</param>
        private void StartCoroutineFromController(IEnumerator coroutine)
        {
            // Coroutines are handed to the BaseController object through ICoroutineEventHandler
            // instead of being started on this component.
            ExecuteEvents.Execute<ICoroutineEventHandler>(Controller.Common.BaseController.Instance.gameObject, null,
                    (controller, edata) =>
                    {
                        controller.OnStartCoroutineFromController(coroutine);
                    });
        }
    }
}
