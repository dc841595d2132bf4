/*
 * Runs the gacha screen, from the series list through the draw animation to the results. Start
 * masks the screen, builds the start background and a container of master data, then asks the
 * server for the top info; its callback builds the series models and the transition view, and it
 * can jump straight to one series' pickup page. A draw goes from the gacha button to a refuse or
 * confirm popup. Confirming sends GachaExec, creates the animation controller and starts the
 * PickupToResult transition; the response preloads card sprites and only then sets gachaExecRes.
 * OnEnterState and OnExitState then move the animation on; each opened card goes through a
 * job-release check, a rarity check and a stored open callback. Draw state is shared through
 * gachaExecRes, cardResultImageDictionnary, the three callbacks and jobReleaseList, and
 * currentPopupExists decides whether the pickup auto-flick timer restarts.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

using RenvaNix.Config;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

using Aries.Common;
using Aries.Http;
using Aries.Http.Util;

using Alice.Net.Http.Gacha;
using Alice.Model.Banner;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Item;
using Alice.Model.Skill;
using Alice.Model.Gacha;
using Alice.Model.Tutorial;
using Alice.Model.Config;
using Alice.Data.Gacha;
using Alice.Util.Gacha;
using Alice.View.Common;
using Alice.View.Gacha;
using Alice.View.CardMerge;
using Alice.View.Tutorial;
using Alice.View.WebView;
using Alice.Config;
using Alice.EventHandler.Card;
using Alice.EventHandler.Gacha;
using Alice.EventHandler.Tutorial;
using Alice.EventHandler.Character;
using Alice.Manager.Bgm;
using Alice.Manager.Common;
using Alice.AssetBundle.Card;
using Alice.Controller.Common;
using Alice.ControllerExtension.Tutorial;
using Alice.Controller.Card;
using Alice.Model;
using Alice.Model.Mst;
using Alice.Config;
using Alice.Model.User;
using Alice.EventHandler.Common;

namespace Alice.Controller.Gacha
{
    /// <summary>
    /// GACHA画面コントローラークラス
    /// </summary>
    public partial class GachaAnimationController : BaseController,
                IGachaJobReleaseEventHandler,
                ISwipeSurfaceEventHandler,
                IGachaEventHandler,
                IMiniTutorialConversationPopupEventHandler,
                ICardViewClickEventHandler,
                ICardViewPressEventHandler,
                ICharacterPartsClickEventHandler
    {
        #region 定数

        /// <summary>
        /// Folder under Resources for the animation prefabs; the prefab name is appended straight
        /// after it, so it keeps its trailing slash, e.g. "Prefab/Alice/Gacha/GachaAnimation/" +
        /// "BeforeResultRoot_start".
        /// </summary>
        private const string gachaResourcesPath = "Prefab/Alice/Gacha/GachaAnimation/";
        private const string gachaPageContentName = "GachaPageContent";
        private const string gachaBackgroundPrefabName = "BeforeResultRoot_start";
        private const string gachaAnimationPrefabName = "BeforeResultRoot";
        /// <summary>
        /// Folder passed to OnShowPopup along with each popup name below; the same trailing-slash
        /// rule applies.
        /// </summary>
        private const string gachaPopupResourcesPath = "Prefab/Alice/Gacha/GachaPopup/";
        private const string gachaConfirmOKPopupName = "GachaConfirmOKPopup";
        private const string gachaResultCardDetailPopupName = "GachaResultCardDetailPopup";
        private const string gachaRateDetailPopupName = "GachaRateDetailPopup";
        private const string gachaCardDetailPopupName = "GachaCardDetailPopup";
        private const string gachaArtDetailPopupName = "GachaArtDetailPopup";
        private const string gachaRefusePopupPopupName = "GachaRefusePopup";
        private const string gachaWebViewPopupName = "GachaWebViewPopupParts";
        private const string gachaPromotionPopupName = "GachaPromotionPopup";
        private const string gachaOverPopupName = "GachaOverPopup";
        #endregion

        /// <summary>
        /// Scene start data holding the series to open directly; Start makes that jump only when
        /// the id is greater than zero.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            /// <summary>
            /// Copied into the controller's gachaSeriesMstId by Initialize; OnGachaBannerClick
            /// builds a new instance with the chosen series id.
            /// </summary>
            public int gachaSeriesMstId;

            public InitialData(int gachaSeriesMstId)
            {
                this.gachaSeriesMstId = gachaSeriesMstId;
            }
        }

        #region UnityInspector上で変数に値を入れてください

        /// <summary>
        /// Holds the parents, conversation view, result view prefab and popup name list that the
        /// rest of the controller reaches through it.
        /// </summary>
        [SerializeField]
        protected GachaGeneralView gachaGeneralView = null;

        /// <summary>
        /// CreatePrefab(isOneGacha) returns the result animation controller, a different one for a
        /// single draw and for a multi draw.
        /// </summary>
        [SerializeField]
        protected GachaAnimationPrefabFactory gachaAnimationPrefabFactory = null;

        /// <summary>
        /// Its active state also sets how OnSwipe reads a swipe: while inactive, left and right
        /// flick the pickup board; while active, a downward swipe launches the draw animation.
        /// </summary>
        [SerializeField]
        protected Alice.Manager.Common.SwipeSurfaceManager ropeSwipeSurfaceManager = null;

        /// <summary>
        /// Given to the result controller's canvases when the single or ten-card result waiting
        /// state is entered.
        /// </summary>
        [SerializeField]
        private Camera uiCamera = null;
        #endregion

        #region 変数

        //ガシャの背景
        protected GachaTransitionView gachaTransitionView;

        //ガシャの背景として利用される擬似ガシャ演出背景ビュー
        private GameObject gachaAnimationBeforeResultControllerStart;

        //ガシャ結果ビュー
        private GachaResultView gachaResultView;

        //ガシャ画面に利用する擬似ガシャ演出背景ビュー(GachaAnimationBeforeResultController)
        protected GachaAnimationBeforeResultController gachaAnimationBeforeResultController;

        //ガシャ結果のカードイメージを格納する
        private Dictionary<int, Sprite> cardResultImageDictionnary;

        // ガシャシリーズのモデルのListで取得しているので、
        // LoopScrollViewで参照するデータを入れておくため
        protected IEnumerable<GachaSeriesModel> gachaSeriesModelList;

        // ガシャで利用するマスタ群を格納するクラス
        protected GachaMstContainer gachaMstContainer;

        // 表示するガシャに関するモデル、Listで取得
        protected GachaModel gachaModel;

        // ユーザーモデル
        private UserModel userModel;

        // ガシャ結果
        private GachaExecRes gachaExecRes;

        // カド開封のコールバック
        private Action bookOpenCallback;

        // カド開封後のレアリティ判定コールバック
        private Action bookOpenRareCheckCallback;

        // 単発ガシャ結果の表示のコールバック
        private Action oneBookOpenCallback;

        // ジョブリリースを実行した時のリスト
        private List<int> jobReleaseList;

        // ガシャシリーズのID
        private int gachaSeriesMstId;

        //ポップアップが開いたあと自動でフリック演出を終わらせないようにするフラグ
        private bool currentPopupExists = false;
        /// <summary>
        /// Resolved from DefaultContainer in Start and used for the gacha end sound effect.
        /// </summary>
        protected ICommonSeConfig seConfig;
        protected ICommonBgmConfig bgmConfig;

        // 読み込み済みのガシャ結果のカードイメージ数
        private int cardImageLoaded;

        // ガシャ演出プレハブの非同期ロード完了フラグ
        private bool gachaAnimationPrefabAsyncLoadRequestComplete = false;

        // 現在表示しているシリーズ情報
        protected GachaSeriesModel currentGachaSeriesModel;

        // 「読んだ」ことを記録するデータ
        private GachaDetailValue gachaDetailValue;
        #endregion

        public GachaAnimationController()
        {
        }

        /// <summary>
        /// Returns false. Start calls StartTransitionInAnimation itself once the top info and the
        /// banner scroll view are ready.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// If data is null or not this InitialData, gachaSeriesMstId stays 0, so Start shows the
        /// series list and does not jump to a pickup.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }

            this.gachaSeriesMstId = initialData.gachaSeriesMstId;
        }

        /// <summary>
        /// Builds the placeholder background shown before a draw. It is switched off during
        /// SetParent and back on afterwards, so its enable logic runs under
        /// GachaAnimationBeforeResultParent; passing false to SetParent keeps its local layout
        /// values. Start creates it, GenerateGachaAnimationBeforeResultController destroys it, and
        /// ResetGachaSceneAfterResult creates it again after each draw.
        /// </summary>
        protected void GenerateStartBackground()
        {
            // リソースから生成したオブジェクトを、ヘッダー等の下に重ねたい
            this.gachaAnimationBeforeResultControllerStart = Instantiate(Resources.Load(gachaResourcesPath + gachaBackgroundPrefabName, typeof(GameObject))) as GameObject;
            this.gachaAnimationBeforeResultControllerStart.gameObject.SetActive(false);
            this.gachaAnimationBeforeResultControllerStart.transform.SetParent(this.gachaGeneralView.GachaAnimationBeforeResultParent, false);
            this.gachaAnimationBeforeResultControllerStart.gameObject.SetActive(true);
        }

        /// <summary>
        /// Loads the animation prefab asynchronously, makes one instance and destroys it at once;
        /// only the completion flag is kept, and LoadCardImage reads that flag as a second way to
        /// stop waiting.
        /// </summary>
        private IEnumerator LoadAsyncGachaTransitionViewFirst()
        {
            var gachaAnimationPrefabAsyncLoadRequest = Resources.LoadAsync<GachaAnimationBeforeResultController>(gachaResourcesPath + gachaAnimationPrefabName);
            yield return new WaitUntil(() => gachaAnimationPrefabAsyncLoadRequest.isDone);

            var prefab = Instantiate(gachaAnimationPrefabAsyncLoadRequest.asset) as GachaAnimationBeforeResultController;
            Destroy(prefab.gameObject);

            gachaAnimationPrefabAsyncLoadRequestComplete = true;
        }

        /// <summary>
        /// Creates the page content under pageParts and publishes it on gachaGeneralView. Code that
        /// goes through gachaGeneralView.GachaTransitionView (InitPickup, OnSwipe, OnEnterState)
        /// can only run after this. The pickup timer is wired to AutomaticGachaPickupViewFlick
        /// here.
        /// </summary>
        protected void GenerateGachaTransitionView(string prefabName)
        {
            this.gachaTransitionView = Instantiate(Resources.Load(gachaResourcesPath + prefabName, typeof(GachaTransitionView))) as GachaTransitionView;
            this.gachaTransitionView.gameObject.SetActive(false);
            this.gachaTransitionView.transform.SetParent(this.pageParts.transform, false);
            this.gachaTransitionView.gameObject.SetActive(true);

            this.gachaGeneralView.GachaTransitionView = this.gachaTransitionView;
            this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.Initialize(AutomaticGachaPickupViewFlick);

            if (this.gachaGeneralView.GachaPageSubjectView != null)
            {
                this.gachaGeneralView.GachaPageSubjectView.Initialize();
            }
        }

        /// <summary>
        /// Registers the view's popup names on every enable; OnDisable removes the same list, so
        /// the two stay paired.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            this.OnSetCommonPopup(this.gachaGeneralView.PopupNameList);
        }

        protected void OnDisable()
        {
            this.OnUnsetCommonPopup(this.gachaGeneralView.PopupNameList);
        }

        /// <summary>
        /// Runs as a coroutine that ends at once; the rest of the setup happens inside the
        /// GetGachaTopInfo callback and then inside the banner scroll view callback.
        /// </summary>
        private IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // フリック適用禁止
            this.isAnimation = false;

            // 当日閲覧済みのガチャ情報を取得しておく
            this.gachaDetailValue = GachaDetailValue.GetGachaDetailValue();

            // Plays the common BGM; OnGachaButtonConfirmClick switches to the animation BGM and
            // OnGachaEnd switches back.
            BgmManager.PlayCommon();

            // 1枚目のガシャ開始演出の背景と予め放り込んでおきたいオブジェクトを生成しておく
            GenerateStartBackground();

            //ガシャ演出用のマスタデータをまとめたものを作る
            InitMaster();

            // A null result makes OnGachaAnimationBegin wait for a fresh GachaExec response.
            gachaExecRes = null;
            // Starts with the rope hidden so OnSwipe treats swipes as pickup board flicks.
            this.ropeSwipeSurfaceManager.gameObject.SetActive(false);
            seConfig = DefaultContainer.Resolve<ICommonSeConfig>();

            // Order inside the callback matters: gachaModel has to be assigned before
            // InitialLoadGachaData, which looks up series masters in
            // gachaModel.gachaSeriesMstModelList.
            GachaApi.GetGachaTopInfo((GetGachaTopRes GachaTopInfoRes) =>
            {
                // The user model taken here supplies the coin count that OnGachaButtonClick checks
                // against the price.
                this.userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
                this.gachaModel = AriesSingleton<GachaModelRepository>.Instance.GetGachaModelList(GachaTopInfoRes);
                this.gachaSeriesModelList = InitialLoadGachaData(GachaTopInfoRes);

                // ガシャトップ各部品を生成
                GenerateGachaTransitionView(gachaPageContentName);

                // Everything that depends on the banner list (direct jump, enabling flicks, the
                // transition in) waits for this coroutine's callback.
                StartCoroutine(SetGachaTopBannerScrollView(() =>
                {
                    // シリーズ指定がある場合はここで処理してしまう
                    if (this.gachaSeriesMstId > 0)
                    {
                        // May be null when the requested series is not in the response.
                        // CheckIfGachaPeriodIsValid then shows the over popup and returns false,
                        // so the series list stays visible.
                        this.currentGachaSeriesModel = gachaSeriesModelList.Where(item => item.gachaSeriesMstModel.gachaSeriesMstRecord.gachaSeriesMstId == gachaSeriesMstId).FirstOrDefault();

                        // OKだったら
                        if (this.CheckIfGachaPeriodIsValid(this.currentGachaSeriesModel))
                        {
                            // ガシャ一覧は飛ばす
                            this.gachaGeneralView.GachaTransitionView.GachaTopPageView.EnableContent(false);
                            this.InitPickup();
                        }
                    }

                    // フリック適用OK
                    this.isAnimation = true;
                    // Runs whether or not the direct jump happened.
                    this.StartTransitionInAnimation();
                }));
            }, OnShowErrorPopup);

            yield break;
        }

        /// <summary>
        /// Starts the pickup page for currentGachaSeriesModel, which has to be set already. The
        /// popup flag is cleared so the auto-flick timer can restart, then the mini tutorial or the
        /// announcement check follows.
        /// </summary>
        private void InitPickup()
        {
            this.currentPopupExists = false;
            this.gachaGeneralView.GachaTransitionView.Initialize(this.currentGachaSeriesModel, this.gachaModel, this.gachaMstContainer);
            this.gachaGeneralView.GachaPageSubjectView.SetReturnButton(true);

            this.ExecuteMiniTutorial();
        }

        /// <summary>
        /// Opens the series announcement once per series id recorded in gachaDetailValue. For
        /// example, series 5 with a URL and no record opens the web view and records 5; the next
        /// entry to series 5 skips it. Series with no URL are never recorded.
        /// </summary>
        private void CheckGachaDetail()
        {
            // 閲覧済みチェック
            if (string.IsNullOrEmpty(this.currentGachaSeriesModel.gachaSeriesMstModel.AnnonceUrl()) == false
                && GachaDetailValue.IsGachaDetailValueContained(this.gachaDetailValue, this.currentGachaSeriesModel.gachaSeriesMstModel.gachaSeriesMstRecord.gachaSeriesMstId) == false
                )
            {
                this.OnGachaDetailButtonClick(this.currentGachaSeriesModel.gachaSeriesMstModel.AnnonceUrl());
                GachaDetailValue.UpdateGachaDetailValue(this.gachaDetailValue, this.currentGachaSeriesModel.gachaSeriesMstModel.gachaSeriesMstRecord.gachaSeriesMstId);
            }
        }

        /// <summary>
        /// 結果が返された際にコールバック得られ、それをもとにデータ取得する
        /// </summary>
        protected IEnumerator InitData(Action callback)
        {
            // Clears userModel, starts the fetch and waits on a local flag that only the success
            // callback sets. The callback argument runs after userModel holds the new data; if the
            // error callback runs instead, the flag is not set and callback is not called.
            userModel = null;
            bool isUserDataFinished = false;
            StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData((UserModel userDataRes) =>
            {
                isUserDataFinished = true;
                userModel = userDataRes;
            }, OnShowErrorPopup));

            yield return new WaitUntil(() => isUserDataFinished);

            callback();
        }

        /// <summary>
        /// Creates the single result view on first use; later draws reuse it until
        /// DestroyGachaResultView. object.ReferenceEquals looks only at the C# reference and not at
        /// Unity's destroyed-object check, which is why DestroyGachaResultView also sets the field
        /// to null.
        /// </summary>
        private void GenerateGachaResultView()
        {
            // instantiateした時点から背景が出来やすくするために親やレイヤーを見る必要がなさそうならく変更する。
            if (object.ReferenceEquals(null, gachaResultView))
            {
                this.gachaResultView = Instantiate(gachaGeneralView.GachaResultViewPrefab);
                this.gachaResultView.gameObject.SetActive(false);
                this.gachaResultView.transform.SetParent(pageParts.transform, false);
                this.gachaResultView.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Clears the sprite cache together with the view, because both belong to one draw. Setting
        /// the field to null lets GenerateGachaResultView build a fresh view for the next draw.
        /// </summary>
        private void DestroyGachaResultView()
        {
            this.cardResultImageDictionnary.Clear();
            Destroy(gachaResultView.gameObject);
            gachaResultView = null;
        }

        /// <summary>
        /// ガシャが実行可能かどうか
        /// </summary>
        /// <param name="gachaSeriesModel"></param>
        /// <returns></returns>
        private bool CheckIfGachaPeriodIsValid(GachaSeriesModel gachaSeriesModel)
        {
            // A null series, such as an id missing from the top info, is treated as out of period
            // and shows the over popup.
            if (object.ReferenceEquals(null, gachaSeriesModel))
            {
                this.OnShowPopup(gachaOverPopupName, gachaPopupResourcesPath, null);
                return false;
            }

            // The period is judged from the master of the series' first gacha data entry only. A
            // series marked IsAlways passes as soon as that master exists; any other series also
            // needs gachaMstModel.IsValid() to be true. Each false return has already shown the
            // over popup.
            var gachaMstModel = gachaModel.gachaMstModelList.Where(item => item.gachaMstRecord.gachaMstId == gachaSeriesModel.gachaDataModelList.FirstOrDefault().gachaDataRecord.gachaMstId).FirstOrDefault();

            // 期間外だった
            if (object.ReferenceEquals(null, gachaMstModel) || (gachaSeriesModel.gachaSeriesMstModel.IsAlways() == false && gachaMstModel.IsValid() == false))
            {
                this.OnShowPopup(gachaOverPopupName, gachaPopupResourcesPath, null);
                return false;
            }

            return true;
        }

        // ガシャトップの情報からガシャのシリーズ情報を返す
        public IEnumerable<GachaSeriesModel> InitialLoadGachaData(GetGachaTopRes initialLoadData)
        {
            // Also resets jobReleaseList, so the list exists before the first draw. Each series
            // record collects the gacha and pickup rows that share its series id. For example,
            // series 3 with gacha rows 31 and 32 and one pickup row becomes one GachaSeriesModel
            // with two data models and one pickup model.
            jobReleaseList = new List<int>();
            var GachaSeriesModelList = new HashSet<GachaSeriesModel>();

            foreach (var gachaSeriesDataRecord in initialLoadData.gachaSeriesList)
            {
                var gachaDataModelList = new HashSet<GachaDataModel>();
                var gachaDataRecordList = initialLoadData.gachaList.Where(item => item.gachaSeriesMstId == gachaSeriesDataRecord.gachaSeriesMstId);
                foreach (var gachaDataRecord in gachaDataRecordList)
                {
                    var gachaDataModel = new GachaDataModel(gachaDataRecord);
                    gachaDataModelList.Add(gachaDataModel);
                }

                var gachaPickupDataModelList = new HashSet<GachaPickupDataModel>();
                var gachaPickupDataRecordList = initialLoadData.gachaPickupList.Where(item => item.gachaSeriesMstId == gachaSeriesDataRecord.gachaSeriesMstId);
                foreach(var gachaPickupDataRecord in gachaPickupDataRecordList)
                {
                    var gachaPickupDataModel = new GachaPickupDataModel(gachaPickupDataRecord);
                    gachaPickupDataModelList.Add(gachaPickupDataModel);
                }

                // Uses gachaModel, so this only works after Start has assigned it; the result is
                // null when no series master has that id.
                var gachaSeriesMstModel = gachaModel.gachaSeriesMstModelList.Where(item => item.gachaSeriesMstRecord.gachaSeriesMstId == gachaSeriesDataRecord.gachaSeriesMstId).FirstOrDefault();
                var gachaSeriesModel = new GachaSeriesModel(gachaSeriesMstModel, gachaDataModelList, gachaPickupDataModelList);

                GachaSeriesModelList.Add(gachaSeriesModel);
            }

            return GachaSeriesModelList;
        }

        // スワイプ操作時の処理
        public void OnSwipe(SwipeSurfaceManager.SwipeDirection direction, GameObject surface)
        {
            // The rope's active state chooses the mode: board flicks while it is hidden, launching
            // the draw after OnGachaAnimationBegin has shown it.
            if (!this.ropeSwipeSurfaceManager.gameObject.activeSelf)
            {
                if(direction == SwipeSurfaceManager.SwipeDirection.Left)
                {
                    // Stops the auto-flick timer before a manual flick so the two do not stack. A
                    // left swipe passes false, the same value AutomaticGachaPickupViewFlick uses,
                    // and a right swipe passes true.
                    this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();
                    OnGachaPickupViewFlick(false);
                }
                else if(direction == SwipeSurfaceManager.SwipeDirection.Right)
                {
                    this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();
                    OnGachaPickupViewFlick(true);
                }
            }
            else if(direction == SwipeSurfaceManager.SwipeDirection.Down)
            {
                // Hides the rope first, so later swipes go back to board handling, then starts the
                // draw animation.
                this.ropeSwipeSurfaceManager.gameObject.SetActive(false);
                this.gachaAnimationBeforeResultController.Launch();
            }
        }

        // ガシャ結果演出の背景を変数代入させる
        private void LoadGachaAnimationBeforeResultController(bool isOneGacha)
        {
            // The factory picks the single or multi prefab. The instance is parented under
            // GachaAnimationResultParent while inactive and shares the page's conversation view.
            this.gachaAnimationBeforeResultController = this.gachaAnimationPrefabFactory.CreatePrefab(isOneGacha);
            this.gachaAnimationBeforeResultController.gameObject.SetActive(false);
            this.gachaAnimationBeforeResultController.transform.SetParent(this.gachaGeneralView.GachaAnimationResultParent, false);
            this.gachaAnimationBeforeResultController.GachaConversationView = this.gachaGeneralView.GachaConversationView;
            this.gachaAnimationBeforeResultController.gameObject.SetActive(true);
        }

        /// <summary>
        /// ガシャ結果演出の背景生成, 結果返却後すぐ処理へ移行するため、生成は実行が判明した時点で行っておいても良いので先に背景を生成しておく
        /// </summary>
        /// <param name="isOneGacha"></param>
        protected void GenerateGachaAnimationBeforeResultController(bool isOneGacha)
        {
            // instantiateした時点から背景が出来やすくするために親やレイヤーを見る必要がなさそうならく変更する。
            LoadGachaAnimationBeforeResultController(isOneGacha);

            // Once the real animation background exists, the start placeholder is destroyed so the
            // two are not shown together; ResetGachaSceneAfterResult builds it again after the
            // draw.
            if(!object.ReferenceEquals(null, gachaAnimationBeforeResultControllerStart))
            {
                gachaAnimationBeforeResultControllerStart.SetActive(false);
                Destroy(gachaAnimationBeforeResultControllerStart.gameObject);
                gachaAnimationBeforeResultControllerStart = null;
            }
        }

        /// <summary>
        /// ガシャ結果表示演出で使うアセットバンドルの取得する
        /// 各ガシャ結果表示演出と同時にムービー再生してない間にアセットバンドルを展開させるべきだったのは分かったので、必要なものをここに記入しておく
        /// </summary>
        private IEnumerator LoadCardImage(GachaExecRes gachaExecRes, Action callback)
        {
            // Resets the counter and the cache for each draw; the wait below compares
            // cardImageLoaded with the number of log entries.
            cardImageLoaded = 0;
            cardResultImageDictionnary = new Dictionary<int, Sprite>();

            // ダウンロードの実行
            for (int i = 0; i < gachaExecRes.gachaDetailLog.Length; i++)
            {
                // A card already in the cache counts at once. If the same card is drawn twice
                // before its first sprite has arrived, a second load starts; the callback adds the
                // sprite only once but counts every time. So a ten-card draw with card 100 twice
                // still ends at a count of 10.
                if (cardResultImageDictionnary.ContainsKey(gachaExecRes.gachaDetailLog[i].objectId))
                {
                    cardImageLoaded++;
                    continue;
                }

                // Weapons load their large card sprite and every other card type loads the crystal
                // sprite; both loaders run as separate coroutines and report through the callbacks
                // below.
                var mst = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(gachaExecRes.gachaDetailLog[i].objectId);

                // 武器
                if (mst.CardType == (int)CardType.Weapon)
                {
                    // 武器用スプライト事前ロード
                    IEnumerator weaponEnumerator = LoadWeaponSprite(mst);
                    StartCoroutine(weaponEnumerator);
                }
                // アーティファクト
                else
                {
                    // アーティファクト用スプライト事前ロード
                    IEnumerator nightmareEnumerator = LoadNightmareSprite(mst);
                    StartCoroutine(nightmareEnumerator);
                }
            }

            // 指定のガチャ結果のカードイメージすべてが取得できるまでか、ガシャアニメーションプレハブ読み込みが完了するまで辞書返却を行わない。
            if (cardImageLoaded < gachaExecRes.gachaDetailLog.Length && this.gachaAnimationPrefabAsyncLoadRequestComplete == false)
            {
                yield return new WaitWhile(() => cardImageLoaded < gachaExecRes.gachaDetailLog.Length && this.gachaAnimationPrefabAsyncLoadRequestComplete == false);
            }

            // Continues in GachaExecPostProcess's delegate, which in the end publishes
            // gachaExecRes.
            callback();
        }

        /// <summary>
        /// Returns the loader's enumerator without running it; LoadCardImage starts it. The
        /// callback adds the sprite only if its id is missing and always raises the counter.
        /// </summary>
        private IEnumerator LoadWeaponSprite(CardMstModel model)
        {
            return AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(model, res =>
            {
                if (!cardResultImageDictionnary.ContainsKey(model.CardMstId))
                {
                    cardResultImageDictionnary.Add(model.CardMstId, res);
                }
                cardImageLoaded++;
            }, false);
        }

        /// <summary>
        /// Same contract as LoadWeaponSprite but for crystal sprites, keyed by CardMstId.
        /// </summary>
        private IEnumerator LoadNightmareSprite(CardMstModel model)
        {
            return AriesSingleton<CardAssetLoader>.Instance.LoadCardCrystalSprite(model.AssetBundleName, model.ResourceName, res =>
            {
                if (!cardResultImageDictionnary.ContainsKey(model.CardMstId))
                {
                    cardResultImageDictionnary.Add(model.CardMstId, res);
                }
                cardImageLoaded++;
            });
        }

        #region ガシャボタンのイベント登録
        #region ガシャトップ
        /// <summary>
        /// Entry from a banner on the series list. An expired series stops here with the over popup
        /// already shown; otherwise the page moves to that series' pickup.
        /// </summary>
        public void OnGachaBannerClick(GachaBannerView gachaBannerView)
        {
            // 利用できないガシャであれば使用不可
            if (!this.CheckIfGachaPeriodIsValid(gachaBannerView.GachaSeriesModel))
            {
                return;
            }

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            // The series is looked up in gachaSeriesModelList by id, so later changes such as
            // UpdateTotalCount apply to the list's instance.
            this.currentGachaSeriesModel = this.gachaSeriesModelList.Where(item => item.gachaSeriesMstModel.gachaSeriesMstRecord.gachaSeriesMstId == gachaBannerView.GachaSeriesModel.gachaSeriesMstModel.GetId()).FirstOrDefault();

            this.gachaGeneralView.GachaTransitionView.GachaTopPageView.PrepareTransitionTopPickup(gachaBannerView);

            // Stores the chosen series id as the controller's current InitialData.
            this.UpdateCurrentInitialData(new GachaAnimationController.InitialData(gachaBannerView.GachaSeriesModel.gachaSeriesMstModel.GetId()));

            SingletonMonoBehaviour<SoundManager>.Instance.Play(this.seConfig.GetSoundPlayData(CommonSeType.SeGachaEnd), false);
            this.InitPickup();
        }
        #endregion

        #region ガシャ操作画面 
        // ガシャトップ画面に戻る
        public void OnGachaPickupReturnButtonClick()
        {
            // Masks the screen and hides the return button before the transition view goes back to
            // the series list.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            this.gachaGeneralView.GachaPageSubjectView.SetReturnButton(false);
            this.gachaGeneralView.GachaTransitionView.OnGachaPickupReturnButtonClick();
        }

        /// <param name="gachaMstModel">単ガシャorN連ガシャを決定する元データ</param>
        /// <param name="remainingCount">所持ガシャ券数</param>
        public void OnGachaButtonClick(GachaMstModel gachaMstModel, int remainingCount)
        {
            // The timer stops and currentPopupExists is set, so OnEnterState does not restart
            // auto-flicking while the popup is open.
            this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

            this.currentPopupExists = true;

            // ガシャシリーズの告知メッセージを取得
            GachaSeriesMstModel gachaSeriesMstModel = this.gachaModel.gachaSeriesMstModelList.FirstOrDefault(
                (x) => (x.gachaSeriesMstRecord.gachaSeriesMstId == gachaMstModel.gachaMstRecord.gachaSeriesMstId));

            // Falls back to an empty message when no series master matches the gacha's series id.
            string noticeMessage = (gachaSeriesMstModel == null) ? string.Empty : gachaSeriesMstModel.gachaSeriesMstRecord.noticeMessage;

            // 所持コインが足りなければ拒否ポップアップを表示する
            if (this.userModel.Coin - gachaMstModel.gachaMstRecord.price < 0)
            {
                var initialData = new GachaRefusePopupView.InitialData(userModel.Coin, true, noticeMessage, remainingCount);
                OnShowPopup<GachaRefusePopupView.InitialData>(gachaRefusePopupPopupName, gachaPopupResourcesPath, initialData);
            }
            else
            {
                GachaConfirmPopupView.InitialData initialData = new GachaConfirmPopupView.InitialData(gachaMstModel, userModel.Coin, remainingCount, noticeMessage);

                OnShowPopup<GachaConfirmPopupView.InitialData>(gachaConfirmOKPopupName, gachaPopupResourcesPath, initialData);
            }
        }

        // ガシャショップへのアクセスを求める選択肢を表示
        public void OnGachaShopButtonClick()
        {
            // Opens the same refuse popup with isRefuse false, an empty message and -1 as the
            // ticket count, which makes it act as the shop entry.
            this.currentPopupExists = true;

            this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

            // ガシャ券での拒否判定をしていた名残.
            bool isRefuse = false;
            GachaRefusePopupView.InitialData initialData = new GachaRefusePopupView.InitialData(userModel.Coin, isRefuse, string.Empty, -1);

            OnShowPopup<GachaRefusePopupView.InitialData>(gachaRefusePopupPopupName, gachaPopupResourcesPath, initialData);
        }

        /// <param name="gachaMstModel"></param>
        /// <param name="popupView"></param>
        public virtual void OnGachaButtonConfirmClick(GachaMstModel gachaMstModel, PopupView popupView)
        {
            // Checks the period again at confirm time, because the series can expire while the
            // popup is open; on failure the over popup is already showing and only the confirm
            // popup is closed.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            if (!this.CheckIfGachaPeriodIsValid(this.currentGachaSeriesModel))
            {
                if(popupView != null)
                {
                    this.OnHidePopup(popupView, null, null);
                }

                return;
            }

            // Switches to the transition mask for the whole draw. GachaExecPostProcessCallback
            // hides it once the card images are in.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // Asynchronous: the response goes through GachaExecPostProcess. An error shows the
            // error popup and, after it closes, moves to the Login scene.
            GachaApi.GachaExec(gachaMstModel.gachaMstRecord.gachaMstId, gachaMstModel.gachaMstRecord.gachaType, (GachaExecRes gachaExecRes) =>
            {
                GachaExecPostProcess(gachaExecRes, popupView);
            }, error => OnShowErrorPopup(error, () =>
                     {
                         // ガシャがそもそも展開できない場合はログイン画面へ遷移
                         this.OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                     }));

            // ガシャ演出の準備に入るので、BGMを変更する。
            BgmManager.PlayGachaAnimation();

            if (object.ReferenceEquals(null, gachaAnimationBeforeResultController))
            {
                // The prefab is chosen from repeatCount: 1 gives the single-draw animation and any
                // other value, such as 10, gives the multi-draw one. It is only created when none
                // is left from a previous draw.
                GenerateGachaAnimationBeforeResultController(gachaMstModel.gachaMstRecord.repeatCount == 1);
            }

            if (popupView != null)
            {
                // The page subject view is hidden and the PickupToResult transition starts only
                // after the popup has closed; OnExitState starts the animation when that
                // transition ends.
                OnHidePopup(popupView, () =>
                {
                    // ガシャ演出※親の非アクティブに合わせて子の消失を行ってくれるみたいだが、子では演出の機能もあるため、基本はアクティブを切り替えないでいる。
                    this.gachaGeneralView.GachaPageSubjectView.gameObject.SetActive(false);
                    this.gachaGeneralView.GachaTransitionView.SetAnimator(GachaTransitionView.GachaTransitionState.PickupToResult);
                }, null);
            }
        }

        // ガシャ結果取得後の処理
        protected void GachaExecPostProcess(GachaExecRes gachaExecRes, PopupView popupView)
        {
            // カード画像の読み込み
            StartCoroutine(LoadCardImage(gachaExecRes, delegate ()
            {
                // Runs after the card images are loaded or the wait ends. If a popup was passed it
                // is closed first, so gachaExecRes is stored only after it is gone.
                if(popupView != null)
                {
                    this.OnHidePopup(popupView, () => GachaExecPostProcessCallback(gachaExecRes), null);
                }
                else
                {
                    GachaExecPostProcessCallback(gachaExecRes);
                }
            }));
        }

        private void GachaExecPostProcessCallback(GachaExecRes gachaExecRes)
        {
            // Setting gachaExecRes here is what OnGachaAnimationBegin waits for, so the animation
            // cannot go on before the images are ready.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Transition);

            this.gachaExecRes = gachaExecRes;

            // Hook for subclasses; the base version does nothing.
            GachaExecPostProcessAdd();
        }

        // ガシャ結果を取得した後の派生処理
        public virtual void GachaExecPostProcessAdd()
        {
            // DoNothing
        }
        #endregion

        /// <summary>
        /// ガシャ操作画面のビューをフリックさせる
        /// </summary>
        /// <param name="isLeftFlick"></param>
        private void OnGachaPickupViewFlick(bool isLeftFlick)
        {
            // The transition view does the flick itself, using the current gacha model and master
            // container.
            this.gachaGeneralView.GachaTransitionView.OnGachaPickupViewFlick(isLeftFlick, this.gachaModel, this.gachaMstContainer);
        }
        #endregion

        #region ガシャ結果画面
        /// <summary>
        /// レビュー催促ポップを出す
        /// </summary>
        private void ShowPromotionPopup()
        {
            // Review prompt shown after a draw whose response has isReviewPromotion set.
            OnShowPopup(gachaPromotionPopupName, gachaPopupResourcesPath, null);
        }

        /// <summary>
        /// Decides what comes after a card result closes. A single draw resets its card; a multi
        /// draw shows the summary once every card is open, opens the next card in automatic mode,
        /// or else lets the player choose again.
        /// </summary>
        public void OnGachaOneBookResultConfirmClick()
        {
            gachaResultView.GachaOneBookResultView.gameObject.SetActive(false);

            // 単ガシャをやった後はワイプで元の位置に戻す
            if (this.gachaAnimationBeforeResultController.IsOneGacha)
            {
                // Resets the single card's result presentation after its result view is closed.
                this.gachaAnimationBeforeResultController.ResetOneBookResult();
            }
            // すべてのカドが開いていれば全体結果を表示する
            else if (this.gachaAnimationBeforeResultController.AllBookOpen())
            {
                // ガチャ結果取得時にプロモーション表示フラグが返ってくるので
                // ここでプロモーション表示を行う
                if (gachaExecRes.isReviewPromotion)
                {
                    ShowPromotionPopup();
                }
                // Cards become clickable again before the summary appears, so the player can
                // return to any card.
                this.gachaAnimationBeforeResultController.SetAllBookEnable(true);
                gachaResultView.ShowAllBooksResult(
                    this.gachaAnimationBeforeResultController.GachaMstId,
                    this.gachaMstContainer);
            }
            // 自動開封のまま2枚目以降の各カドの開封演出が終わったら、次のカドを勝手に開封させる。
            else if (this.gachaResultView.AutomaticModeOn)
            {
                // Continues the automatic chain: each closed result opens the next card until
                // AllBookOpen is true.
                var next = this.gachaAnimationBeforeResultController.GetNextAutomaticOpenBook();
                this.OnGachaResultOpenBookButtonClick(next.GachaCardResultView);
            }
            else
            {
                // Manual mode: the buttons disabled in OnGachaResultOpenBookButtonClick come back
                // on.
                this.gachaResultView.EnableOpenAllButton(true);
                this.gachaAnimationBeforeResultController.SetAllBookEnable(true);
            }
        }

        // 10連の結果画面にて決定ボタンの処理
        public virtual void OnGachaAllBooksResultConfirmClick()
        {
            // Closes the ten-card summary and resets the card view; isAnimation false blocks page
            // flicks from here.
            this.gachaAnimationBeforeResultController.SwapForChanceUp(true);

            this.gachaResultView.GachaAllBooksResultView.gameObject.SetActive(false);

            // ガシャ結果の詳細を表示する際などにワイプで再度見直し
            this.gachaAnimationBeforeResultController.ResetOneBookResult();

            this.isAnimation = false;
        }
        #endregion

        #region R以上 結果画面
        // 決定を押したらレアカード結果を閉じて次の処理へ進む
        public void OnGachaRareCardGetConfirmClick(CardMstModel cardMstModel, GachaDetailLogRecord gachaRecord, Action nightmareDestroyCallback)
        {
            // ナイトメアの破壊演出がある場合はこのコールバックを通す。
            if (null != nightmareDestroyCallback)
            {
                // The nightmare destroy step runs before the rare result is hidden and the chain
                // goes on.
                nightmareDestroyCallback();
            }

            gachaResultView.HideRareCardResult();
            // Goes on to RarityCheckCallback, the same step that common-rarity cards reach
            // directly.
            this.RarityCheckCallback();
        }

        public void OnGachaResultDetailButtonClick(GachaCardResultView gachaCardResultView)
        {
            // 結果展開済みのカードを検索して取得する
            var model = AriesSingleton<CardModelRepository>.Instance.GetCardModel(gachaCardResultView.CardMstModel.CardMstId);

            // CurrentBookOrder is used as an index into gachaDetailLog, so each card's order has
            // to match its position in the response.
            var initialData = new GachaResultCardDetailPopupView.InitialData(model, gachaCardResultView.CardImage, gachaExecRes.gachaDetailLog[(int)gachaCardResultView.CurrentBookOrder].releaseCharacterMstId, gachaMstContainer);

            OnShowPopup<GachaResultCardDetailPopupView.InitialData>(gachaResultCardDetailPopupName, gachaPopupResourcesPath, initialData);
        }
        #endregion

        #region ピックアップ画面
        public void OnGachaPickupPopupCancelButtonClick()
        {
            // Clears the popup flag and restarts the timer only when the series has more than one
            // pickup, matching the rule in OnEnterState.
            this.currentPopupExists = false;

            if (this.currentGachaSeriesModel.gachaPickupMstModelList.Count() > 1)
            {
                this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.ResetTimer();
            }

            // Refreshes the limited gacha buttons once the popup is gone.
            gachaTransitionView.GachaMainPageView.SetLimitedGachaButtonViewUIAfterTransition();
        }
        #endregion

        #region 確率表示
        /// <summary>
        /// Rate popup for a series. The period check comes first, and the mask is hidden only in
        /// the success callback once the popup is shown.
        /// </summary>
        public void OnGachaRateButtonClick(int gachaSeriesMstId)
        {
            // 利用できないガシャであれば使用不可
            if (!this.CheckIfGachaPeriodIsValid(this.currentGachaSeriesModel))
            {
                return;
            }

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            this.currentPopupExists = true;

            this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

            GachaApi.GetGachaRateInfo(gachaSeriesMstId, (GetGachaRateRes GetGachaRateRes) =>
            {
                // ReturnToPickup of the transition view is handed to the popup so it can return to
                // the pickup page.
                var initialData = new GachaRateDetailPopupView.InitialData(gachaSeriesMstId, GetGachaRateRes, gachaModel, gachaMstContainer, this.gachaGeneralView.GachaTransitionView.ReturnToPickup);
                OnShowPopup(gachaRateDetailPopupName, gachaPopupResourcesPath, initialData);
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
            }, OnShowErrorPopup);
        }
        #endregion

        #region カドを開ける
        /// <summary>
        /// カドをめくる演出オープンからスタートさせる
        /// </summary>
        public void OnGachaResultOpenBookButtonClick(GachaCardResultView gachaCardResultView)
         {
            // Controls are disabled while one card opens. The two callbacks are built for this
            // card and overwrite any earlier ones, so only one card can be opening at a time.
            this.gachaResultView.EnableOpenAllButton(false);
            this.gachaAnimationBeforeResultController.SetAllBookEnable(false);

            this.bookOpenCallback = () =>
            {
                // The card comes from the log entry at this card's CurrentBookOrder, looked up in
                // the master container.
                CardMstModel cardMstModel = gachaMstContainer.CardMstModelList
                    .FirstOrDefault((item) => item.cardMstRecord.cardMstId == gachaExecRes.gachaDetailLog[(int)gachaCardResultView.CurrentBookOrder].objectId);

                gachaAnimationBeforeResultController.SetOpenBookResult(
                    cardResultImageDictionnary, gachaCardResultView, cardMstModel);

                // After the card's result is set, the book-result confirm step picks the next
                // action right away.
                OnGachaOneBookResultConfirmClick();
            };
            
            this.bookOpenRareCheckCallback = () =>
            {
                // Runs when the animator enters a book-opened state (see OnEnterState). It starts
                // the chain job release, then rarity, then RarityCheckCallback, which in a multi
                // draw calls bookOpenCallback.
                CardMstModel cardMstModel = gachaMstContainer.CardMstModelList
                    .FirstOrDefault((item) => item.cardMstRecord.cardMstId == gachaExecRes.gachaDetailLog[(int)gachaCardResultView.CurrentBookOrder].objectId);
                // ジョブリリース判定
                CheckIfJobResultCard(cardMstModel, gachaExecRes.gachaDetailLog[(int)gachaCardResultView.CurrentBookOrder]);
            };

            // Starts the card's open animation; the callbacks above fire from animator states that
            // follow.
            gachaCardResultView.Open();
        }

        // 確認ダイアログで承諾
        public void OnGachaAllBooksAutomaticOpenConfirmClick()
        {
            // すべて開けるボタンを消す
            gachaResultView.OpenAll();
            // 10連結果画面に選択不可を通知
            this.gachaAnimationBeforeResultController.SetAllBookEnable(false);
            // 開いたカードの次のカードを開封
            var next = this.gachaAnimationBeforeResultController.GetNextAutomaticOpenBook();
            // Open all: the open-all button goes away, cards are locked, and the first unopened
            // card opens. OnGachaOneBookResultConfirmClick keeps the chain going while
            // AutomaticModeOn is true.
            this.OnGachaResultOpenBookButtonClick(next.GachaCardResultView);
        }
        #endregion

        public void OnGachaDetailButtonClick(GachaMainView gachaMainView)
        {
            // Detail for the pickup card on show; the timer stays stopped while the popup is open.
            this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

            // ガシャカード詳細ページへ遷移
            CardModel cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(gachaMainView.CurrentCardMstId);

            this.currentPopupExists = true;

            switch (gachaMainView.CurrentPickupType)
            {
                case GachaPickupView.GachaPickupType.Weapon:
                    // Normal weapons use the common card detail popup and return through the
                    // transition view's ReturnToPickup.
                    var initialData = new CardDetailPopupView.InitialData(cardModel, CardDetailPopupView.CardDetailType.Gacha, null, this.gachaGeneralView.GachaTransitionView.ReturnToPickup);
                    this.OnShowPopup(cardDetailPopupName, initialData);
                    break;
                case GachaPickupView.GachaPickupType.SpecialWeapon:
                    // 特殊武器の場合、特殊ガシャ詳細ボタンに変更して特殊詳細ポップアップで表示する
                    var charaData = gachaMstContainer.CharacterModelList.Where((item) => item.CharacterMstId == gachaMainView.CurrentJobMstId).FirstOrDefault();
                    GachaCardDetailPopupView.InitialData data = new GachaCardDetailPopupView.InitialData(cardModel, charaData, this.gachaGeneralView.GachaTransitionView.ReturnToPickup);
                    this.OnShowPopup(gachaCardDetailPopupName, gachaPopupResourcesPath, data);
                    break;
                case GachaPickupView.GachaPickupType.Nightmare:
                    GachaArtDetailPopupView.InitialData artData = new GachaArtDetailPopupView.InitialData(cardModel, null);
                    this.OnShowPopup(gachaArtDetailPopupName, gachaPopupResourcesPath, artData);
                    break;
                default:
                    // For an unknown pickup type no popup opens, so the flag is cleared again to
                    // let the timer resume.
                    this.currentPopupExists = false;
                    Debug.Log("不明のガチャピックアップタイプ : " + gachaMainView.CurrentPickupType);
                    break;
            }
        }

        public void OnGachaConversationSkipButtonClick()
        {
            // The skip surface is hidden before skipping so it cannot be pressed twice.
            this.gachaGeneralView.GachaConversationView.SetConversationSkipSurface(false);
            this.gachaAnimationBeforeResultController.SkipConversation();
        }

        #region ガシャ説明
        // ガシャ要綱表示
        public void OnGachaLegalButtonClick()
        {
            this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

            // Passes currentPopupExists on to the web view popup.
            this.OnShowPopup(gachaWebViewPopupName, gachaPopupResourcesPath, new GachaWebViewPopupParts.InitData(contractDocumentUrl, this.currentPopupExists));
        }

        // 契約書表示
        public void OnGachaContractButtonClick()
        {
            this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

            this.OnShowPopup(gachaWebViewPopupName, gachaPopupResourcesPath, new GachaWebViewPopupParts.InitData(paymentDocumentUrl, this.currentPopupExists));
        }

        public void OnGachaDetailButtonClick(string url)
        {
            // Nothing happens for a null or empty URL, which is how CheckGachaDetail's callers
            // behave for series without an announcement.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();
            this.OnShowPopup(gachaWebViewPopupName, gachaPopupResourcesPath, new GachaWebViewPopupParts.InitData(url, false));
            // The flag is set after the popup opens, so OnEnterState leaves the timer stopped.
            this.currentPopupExists = true;
        }
        #endregion

        #region IGachaViewEventHandler
        #region ジョブリリース
        public void OnJobReleaseConfirmButtonClick(CardMstModel cardMstModel, GachaDetailLogRecord gachaRecord)
        {
            // A job release result always comes before the rarity check of the same card; closing
            // it moves on to that check.
            gachaResultView.HideJobReleaseResult();
            this.CheckIfRareResultCard(cardMstModel, gachaRecord);
        }
        #endregion
        #endregion

        #region その他
        // 結果画面からフリック操作画面に転換する
        private void ReturnToPickup()
        {
            // Leaves the result screen in a fixed order: detail button off, transition view back
            // to the pickup, result view and sprite cache destroyed, page subject view shown
            // again, end sound played, and header and footer shown again after OnExitState hid
            // them.
            this.gachaAnimationBeforeResultController.SetOneBookResultDetailButton(false);
            this.gachaGeneralView.GachaTransitionView.ReturnToPickup();

            DestroyGachaResultView();

            this.gachaGeneralView.GachaPageSubjectView.gameObject.SetActive(true);

            SingletonMonoBehaviour<SoundManager>.Instance.Play(this.seConfig.GetSoundPlayData(CommonSeType.SeGachaEnd), false);
            SingletonMonoBehaviour<Alice.View.Common.Header.HeaderCanvas>.Instance.SetActive(true);
            SingletonMonoBehaviour<Alice.View.Common.Footer.FooterCanvas>.Instance.SetActive(true);
        }

        // 一定時間経過で自動フリック
        protected void AutomaticGachaPickupViewFlick()
        {
            // The board's swipe state is reset before the timed flick so a half-finished manual
            // swipe does not interfere.
            this.gachaTransitionView.GachaMainPageView.GachaPickupView.BoardSwipeSurfaceManager.ResetSwipe();

            OnGachaPickupViewFlick(false);
        }

        // ガシャ演出に必要なマスタ群に対して情報を差し込む
        protected void InitMaster()
        {
            // Built once in Start; every draw animation and popup reads these master lists from
            // this container.
            gachaMstContainer = new GachaMstContainer(
                this.GetBannerMst(),
                this.GetCardMst(),
                this.GetGachaSpecialRewardMst(),
                this.GetCardStoryMst(),
                this.GetSkillMst(),
                this.GetGachaSerifMst(),
                this.GetGachaBonusModelMst(),
                this.GetItemModelMst(),
                this.GetAllCharacterModel()
                );
        }

        /// <summary>
        /// ガシャバナーのマスタを取得
        /// </summary>
        /// <returns></returns>
        private IEnumerable<BannerDataModel> GetBannerMst()
        {
            // The banner list is taken for the server time at the moment Start runs; each list is
            // passed to CheckMasterInfo before it is returned.
            var bannerDataModelList = AriesSingleton<BannerDataModelRepository>.Instance.GetBannerDataModelList(ServerTime.Now);
            this.CheckMasterInfo(bannerDataModelList);

            return bannerDataModelList;
        }

        /// <summary>
        /// カードマスタを取得
        /// </summary>
        /// <returns></returns>
        private IEnumerable<CardMstModel> GetCardMst()
        {
            // Full card master list; result animations find cards in it by cardMstId.
            var res = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
            this.CheckMasterInfo(res);

            return res;
        }

        /// <summary>
        /// スキルマスタを取得
        /// </summary>
        /// <returns></returns>
        private IEnumerable<SkillMstModel> GetSkillMst()
        {
            var res = AriesSingleton<SkillMstModelRepository>.Instance.GetAll();
            this.CheckMasterInfo(res);

            return res;
        }

        private IEnumerable<CardStoryMstModel> GetCardStoryMst()
        {
            var res = AriesSingleton<CardStoryMstModelRepository>.Instance.GetAll();
            this.CheckMasterInfo(res);

            return res;
        }

        private IEnumerable<GachaSpecialRewardMstModel> GetGachaSpecialRewardMst()
        {
            // Same pattern as the other getters: fetch from the repository, pass to
            // CheckMasterInfo, return.
            var res = AriesSingleton<GachaSpecialRewardMstModelRepository>.Instance.GetGachaSpecialRewardMstModelList();
            this.CheckMasterInfo(res);

            return res;
        }

        private IEnumerable<GachaSerifMstModel> GetGachaSerifMst()
        {
            var res = AriesSingleton<GachaSerifMstModelRepository>.Instance.GetGachaSerifMstModelList();
            this.CheckMasterInfo(res);

            return res;
        }

        private IEnumerable<GachaBonusMstModel> GetGachaBonusModelMst()
        {
            var res = AriesSingleton<GachaBonusMstModelRepository>.Instance.GetGachaBonusMstModelList();
            this.CheckMasterInfo(res);

            return res;
        }

        private IEnumerable<ItemMstModel> GetItemModelMst()
        {
            var res = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();
            this.CheckMasterInfo(res);

            return res;
        }

        private IEnumerable<CharacterModel> GetAllCharacterModel()
        {
            // Characters taken from the character master; the special weapon detail popup looks
            // them up by job id.
            var res = AriesSingleton<CharacterModelRepository>.Instance.GetAllByCharacterMst();
            this.CheckMasterInfo(res);

            return res;
        }
        #endregion

        #region AnimationEvent
        /// <summary>
        /// Animator state hook that moves both the pickup page and the draw animation forward.
        /// </summary>
        public override void OnEnterState(Animator animator, AnimatorStateInfo state, int layer)
        {
            // ガシャスタンバイ画面なら
            if (this.gachaGeneralView.GachaTransitionView.IsTransitionState(state) == true)
            {
                // ピックアップが複数ある場合のみスワイプを有効にする
                if (this.currentGachaSeriesModel.gachaPickupMstModelList.Count() > 1)
                {
                    this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.BoardSwipeSurfaceManager.gameObject.SetActive(true);

                    if(currentPopupExists == false)
                    {
                        this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.ResetTimer();
                    }
                }
                else
                {
                    this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.BoardSwipeSurfaceManager.gameObject.SetActive(false);
                }
            }
            // ガシャ結果画面なら
            else if (object.ReferenceEquals(null, gachaAnimationBeforeResultController) == false)
            {
                // とにかくはじめは暗転中
                if (state.IsName(this.gachaAnimationBeforeResultController.GachaAnimationWaitingState))
                {
                    // レスポンスが帰って来ているか確認しながら開始する。
                    StartCoroutine(this.OnGachaAnimationBegin());
                }
                // 単発ガシャ結果待機状態なら
                else if (state.IsName(this.gachaAnimationBeforeResultController.OneBookResultWaiting))
                {
                    // Canvas camera is set before the single result is built.
                    this.gachaAnimationBeforeResultController.SetOneBookCameraCanvas(this.uiCamera);
                    OnOneGachaResult();
                }
                // 10連ガシャ結果待機状態なら
                else if (state.IsName(this.gachaAnimationBeforeResultController.GachaTenBooksResultWaiting))
                {
                    OnTenGachaResult();
                }
                // 開いた結果を確認し終えたら
                else if (state.IsName(this.gachaAnimationBeforeResultController.GachaOneEndState) || state.IsName(this.gachaAnimationBeforeResultController.GachaAllEndState))
                {
                    OnGachaEnd();
                }
                else if (state.IsName(this.gachaAnimationBeforeResultController.GachaCommonBookOpenedState) || state.IsName(this.gachaAnimationBeforeResultController.GachaRareBookOpenedState))
                {
                    // Uses the callback stored by OnGachaResultOpenBookButtonClick, so that method
                    // has to have run for the card now opening.
                    this.bookOpenRareCheckCallback();
                }
                // 但し書きが流れてる間はスキップ可能とすることにする。
                else if (this.gachaAnimationBeforeResultController.IsWaitingState(state))
                {
                    // The skip surface is shown only while the conversation waiting state plays;
                    // OnExitState hides it again.
                    this.gachaGeneralView.GachaConversationView.SetConversationSkipSurface(true);
                }
            }
        }

        private IEnumerator OnGachaAnimationBegin()
        {
            // レスポンスの実行を待つ→フリック等により暗転しているが表情見せたいので、シュアに。
            yield return new WaitUntil(() => this.gachaExecRes != null);
            this.ToGachaAnimation();
            this.ropeSwipeSurfaceManager.gameObject.SetActive(true);

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
        }

        private void OnOneGachaResult()
        {
            this.GenerateGachaResultView();

            // A single draw always uses log entry 0.
            CardMstModel cardMstModel = gachaMstContainer.CardMstModelList
                    .FirstOrDefault((item) => item.cardMstRecord.cardMstId == gachaExecRes.gachaDetailLog[0].objectId);

            // Stored and not run yet: RarityCheckCallback runs it once any job release and rare
            // results have been confirmed.
            this.oneBookOpenCallback = () =>
            {
                gachaResultView.ShowOneBookResult(
                    gachaExecRes.gachaMstId,
                    cardMstModel,
                    this.gachaMstContainer,
                    this.gachaAnimationBeforeResultController,
                    cardResultImageDictionnary);
            };

            CheckIfJobResultCard(cardMstModel, gachaExecRes.gachaDetailLog[0]);
        }

        private void OnTenGachaResult()
        {
            // The result view already exists here, because LaunchTenGachaAnimation created it
            // during ToGachaAnimation.
            this.gachaAnimationBeforeResultController.SetAllBooksCameraCanvas(this.uiCamera);
            gachaResultView.EnableOpenAllButton(true);
        }

        /// <summary>
        /// 現在のガチャの進行度を更新する
        /// </summary>
        private void UpdateTotalCount()
        {
            // 返却された総数が変わっていれば更新する
            var future = this.currentGachaSeriesModel.gachaDataModelList.FirstOrDefault((x) => x.gachaDataRecord.gachaMstId == this.gachaExecRes.gachaMstId);

            // Updates the draw count only when the server value differs. For example, 40 stored
            // and 50 returned writes 50 into the record and refreshes that gacha's button; equal
            // values change nothing.
            if ((future != null) && (future.gachaDataRecord.drawTotalCount != this.gachaExecRes.drawTotalCount))
            {
                future.gachaDataRecord.drawTotalCount = this.gachaExecRes.drawTotalCount;

                this.gachaGeneralView.GachaTransitionView.GachaMainPageView.UpdateGachaButtonViewUI(future);
            }
        }

        /// <summary>
        /// ガシャが終わった時などに更新するガシャ結果用演出データの項目をリセットするメソッド
        /// </summary>
        private void ResetGachaSceneAfterResult()
        {
            // 演出を止め、小道具をオンに戻す
            this.gachaAnimationBeforeResultController.ResetAnimator();

            // 演出背景を消す
            if (!object.ReferenceEquals(null, this.gachaAnimationBeforeResultController))
            {
                // A new start background is built before the animation controller is destroyed, so
                // the page keeps a background between draws.
                GenerateStartBackground();
                this.gachaAnimationBeforeResultController.gameObject.SetActive(false);
                Destroy(this.gachaAnimationBeforeResultController.gameObject);
                this.gachaAnimationBeforeResultController = null;
            }

            // 他のデータをリセット
            this.currentPopupExists = false;
            // Clearing the result makes the next draw's OnGachaAnimationBegin wait for its own
            // response. Clearing jobReleaseList lets a character released in this draw show again
            // in a later one.
            this.gachaExecRes = null;
            jobReleaseList.Clear();
        }

        // ガシャ演出から戻る
        private void OnGachaEnd()
        {
            // 総プルの更新
            this.UpdateTotalCount();

            // UpdateTotalCount has to run before ResetGachaSceneAfterResult, because it reads
            // gachaExecRes, which the reset sets to null.
            this.ReturnToPickup();

            // ガシャの結果に関する演出背景を削除
            this.gachaGeneralView.GachaTransitionView.SetFirstPickup();
            this.ResetGachaSceneAfterResult();
            BgmManager.PlayCommon();

            // ガシャ表示可能期間を厳守させる措置
            if (!this.CheckIfGachaPeriodIsValid(this.currentGachaSeriesModel))
            {
                // Shows the over popup when the series expired during the draw; nothing follows
                // the check in either case.
                return;
            }
        }

        /// <summary>
        /// カード情報⇒確認演出の可否判定
        /// </summary>
        /// <param name="cardMstModel"></param>
        /// <param name="gachaRecord"></param>
        public void CheckIfRareResultCard(CardMstModel cardMstModel, GachaDetailLogRecord gachaRecord)
        {
            // SR cards show the SR result and SS or higher show the SS result; both read the
            // sprite cached for that card id. Lower rarities go straight on to
            // RarityCheckCallback. The rare result's confirm, OnGachaRareCardGetConfirmClick,
            // continues the chain.
            if (cardMstModel.IsSRarity())
            {
                gachaResultView.ShowSRareCardResult(cardMstModel, cardResultImageDictionnary[cardMstModel.cardMstRecord.cardMstId], gachaRecord);
            }
            else if (cardMstModel.IsOverSSRarity())
            {
                gachaResultView.ShowSSRareCardResult(cardMstModel, cardResultImageDictionnary[cardMstModel.cardMstRecord.cardMstId], gachaRecord);
            }
            else
            {
                this.RarityCheckCallback();
            }
        }

        // 該当するカドが開く機能，先行演出終了の決定ボタンのイベントを担当
        private void RarityCheckCallback()
        {
            // Single draws show their result and OK button; multi draws run the open callback for
            // the card that just opened.
            if (this.gachaAnimationBeforeResultController.IsOneGacha)
            {
                this.oneBookOpenCallback();
                // 単体ガシャは先行演出でやる。
                this.SetOneBookResultOkButton();
            }
            else
            {
                this.bookOpenCallback();
            }
        }

        private bool IsJobRelease(GachaDetailLogRecord gachaRecord)
        {
            // True only the first time a new character's release id appears in the current draw.
            // For example, two new cards both releasing character 7 give true and then false, so
            // the release popup shows once.
            if (gachaRecord.isNewCharacter && !jobReleaseList.Exists(item => item == gachaRecord.releaseCharacterMstId))
            {
                jobReleaseList.Add(gachaRecord.releaseCharacterMstId);
                return true;
            }

            return false;
        }

        #region ジョブリリース
        /// <summary>
        /// カード情報⇒ジョブリリースの可否判定
        /// </summary>
        /// <param name="cardMstModel"></param>
        /// <param name="gachaRecord"></param>
        public void CheckIfJobResultCard(CardMstModel cardMstModel, GachaDetailLogRecord gachaRecord)
        {
            // A release shows its popup first; OnJobReleaseConfirmButtonClick then runs the rarity
            // check for the same card.
            if (IsJobRelease(gachaRecord))
            {
                CharacterModel characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(gachaRecord.releaseCharacterMstId);
                gachaResultView.ShowJobReleaseResult(cardMstModel, characterModel, gachaRecord);
            }
            else
            {
                this.CheckIfRareResultCard(cardMstModel, gachaRecord);
            }
        }
        #endregion
        #endregion

        // 単発ガシャ用に下部メニューをぶら下げる処理
        public void SetOneBookResultOkButton()
        {
            // ガチャ結果取得時にプロモーション表示フラグが返ってくるので
            // ここでプロモーション表示を行う
            if (gachaExecRes.isReviewPromotion)
            {
                // The review prompt is shown before the detail and OK buttons become active.
                ShowPromotionPopup();
            }

            this.gachaAnimationBeforeResultController.SetOneBookResultDetailButton(true);
            this.gachaResultView.GachaOneBookResultView.EnableOkButton();
        }

        #region エラー通知・派生
        public override void OnExitState(Animator animator, AnimatorStateInfo state, int layer)
        {
            // When the pickup-to-result transition ends, header and footer are hidden and the draw
            // animation starts. The animation controller is already there, since
            // OnGachaButtonConfirmClick creates it before closing the popup that starts this
            // transition.
            if (state.IsName(this.gachaGeneralView.GachaTransitionView.PickupToResultTransition))
            {
                SingletonMonoBehaviour<Alice.View.Common.Header.HeaderCanvas>.Instance.SetActive(false);
                SingletonMonoBehaviour<Alice.View.Common.Footer.FooterCanvas>.Instance.SetActive(false);

                this.gachaGeneralView.GachaTransitionView.ToGachaAnimation();
                this.gachaAnimationBeforeResultController.StartAnimation();
            }
            // 但し書き終了で演出開始
            else if (!object.ReferenceEquals(null, gachaAnimationBeforeResultController) && this.gachaAnimationBeforeResultController.IsWaitingState(state) == true)
            {
                // Leaving the conversation waiting state counts as the conversation's end, whether
                // it finished or was skipped.
                OnGachaConversationEnd();
            }
        }

        private void OnGachaConversationEnd()
        {
            this.gachaGeneralView.GachaConversationView.SetConversationSkipSurface(false);
            this.gachaGeneralView.GachaConversationView.End();
        }

        // ガシャ演出でどのようなガシャ結果か把握するパラメータなどを適応させる
        private void ToGachaAnimation()
        {
            // The controller gets the response and masters first; the single or multi setup
            // follows, and SetCondition runs last, after those values are set.
            this.gachaAnimationBeforeResultController.ToGachaAnimation(gachaExecRes, gachaMstContainer);

            if (this.gachaAnimationBeforeResultController.IsOneGacha)
            {
                LaunchOneGachaAnimation();
            }
            else
            {
                LaunchTenGachaAnimation();
            }

            this.gachaAnimationBeforeResultController.SetCondition();
        }

        /// <summary>
        /// 単ガシャの結果演出を始める
        /// </summary>
        private void LaunchOneGachaAnimation()
        {
            // 2D3D
            this.gachaAnimationBeforeResultController.IsHeadFall = IsSingleGachaHeadFallAnimation(this.gachaExecRes);
            // R・SR・SS
            CardMstModel cardMstModel = gachaMstContainer.CardMstModelList.Where((item) => item.cardMstRecord.cardMstId == gachaExecRes.gachaDetailLog[0].objectId).FirstOrDefault();
            // The single-card rarity flag comes from log entry 0, the same card OnOneGachaResult
            // shows.
            this.gachaAnimationBeforeResultController.SetOneBookRarity(cardMstModel.IsRareCard());
        }

        /// <summary>
        /// 10連ガシャの結果演出を始める
        /// </summary>
        private void LaunchTenGachaAnimation()
        {
            // The result view is created here for multi draws, before OnTenGachaResult enables its
            // open-all button.
            GenerateGachaResultView();

            // 自動開封の状態をリセットする
            this.gachaAnimationBeforeResultController.ResetAllBooks();
            // Each multi draw starts in manual mode; the open-all confirm switches it on.
            this.gachaResultView.AutomaticModeOn = false;
            // HUD表記用のChanceUp判定
            this.gachaAnimationBeforeResultController.PrepareTenBooksAnimation(IsMultiGachaHeadFallAnimation(this.gachaExecRes), this.gachaExecRes, this.gachaMstContainer);

            // フラシ系以外ならChanceUp表記変更
            if (!this.gachaAnimationBeforeResultController.IsHeadFall)
            {
                // ChanceUpValue is left unchanged when the head-fall animation plays. Otherwise it
                // is 0 for a no-animation draw and serifType for any other.
                if (this.IsMultiGachaNoAnimation(gachaExecRes))
                {
                    this.gachaAnimationBeforeResultController.ChanceUpValue = 0;
                }
                else
                {
                    this.gachaAnimationBeforeResultController.ChanceUpValue = gachaExecRes.multiGachaAnimationParam.serifType;
                }
            }
        }

        private bool IsSingleGachaHeadFallAnimation(GachaExecRes gachaExecRes)
        {
            // SSフラシがない場合は、再生する必要なし
            return gachaExecRes.singleGachaAnimationParam.isSS && gachaExecRes.singleGachaAnimationParam.isFallingHeadAnimation;
        }

        private bool IsMultiGachaHeadFallAnimation(GachaExecRes gachaExecRes)
        {
            // SR以上で、フラシあり
            return gachaExecRes.multiGachaAnimationParam.isExtraAnimation && gachaExecRes.multiGachaAnimationParam.isFallingHeadAnimation;
        }

        private bool IsMultiGachaNoAnimation(GachaExecRes gachaExecRes)
        {
            // True when there is no extra animation, or when there is an extra animation with
            // neither falling-head nor reverse. For example, extra true with reverse true gives
            // false, so serifType is used.
            return (!gachaExecRes.multiGachaAnimationParam.isExtraAnimation) || // SSなし
                   (gachaExecRes.multiGachaAnimationParam.isExtraAnimation && !gachaExecRes.multiGachaAnimationParam.isFallingHeadAnimation && !gachaExecRes.multiGachaAnimationParam.isReverseAnimation); // R単発
        }

        #region チュートリアル
        private void ExecuteMiniTutorial()
        {
            // When tutorial data comes back, the popup opens with the timer stopped and the
            // announcement check waits until WhenMiniTutorialConversationFinished; otherwise the
            // announcement check runs now.
            MiniTutorialPopupParts.InitData data = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.GachaTutorialTutorial);
            if (data != null)
            {
                this.currentPopupExists = true;

                this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

                this.OnShowPopup("MiniTutorialPopupParts", data, null);
            }
            else
            {
                this.CheckGachaDetail();
            }
        }

        /// <summary>
        /// ミニチュートリアルの演出が返ってきた時の処理
        /// </summary>
        public void WhenMiniTutorialConversationFinished()
        {
            // Closes the popup held in popupList.Popup. The timer restarts whatever the pickup
            // count, and the delayed announcement check follows.
            this.OnHidePopup(this.popupList.Popup, null, null);

            this.currentPopupExists = false;
            this.gachaGeneralView.GachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.ResetTimer();

            this.CheckGachaDetail();
        }
        #endregion

        // ダウンタイムによるガシャ演出上の暗転対策
        public override void PreTransitionSequence(string sceneName, IEnumerator transitionSequence)
        {
            // The transition view exists only after the top info has arrived, so both references
            // are checked before the rarity effect is disabled.
            if (this.gachaGeneralView != null && this.gachaGeneralView.GachaTransitionView != null)
            {
                this.gachaGeneralView.GachaTransitionView.DisableRarityEffect();
            }
            
            base.PreTransitionSequence(sceneName, transitionSequence);
        }

        public void OnOpenPromotionUrl(string androidUrl, string iosUrl)
        {
            // Opens the store URL held in the config repository with the platform's URL handler.
            StoreUrlConfigModel storeUrlConfigModel = AriesSingleton<ConfigRepository>.Instance.GetStoreUrlConfigModel();
            UnityEngine.Application.OpenURL(storeUrlConfigModel.Url);
        }
        #endregion

        #region ICharacterViewEventHandler等
        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // Card id 0 is ignored.
            if (cardMstId == 0)
            {
                return;
            }

            var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);
            // 武器詳細を表示する
            if (cardModel.CardType == CardType.Weapon ||
                cardModel.CardType == CardType.Protector ||
                cardModel.CardType == CardType.Art)
            {
                var initialData = new CardDetailController.InitialData()
                {
                    cardMstId = cardMstId,
                    cardDataId = cardDataId,
                    isAdditive = true,
                    isLimitStory = true,
                };
                OnAliveTransitionSceneStart<CardDetailController>(
                    AppDefine.SceneType.CardDetail.ToString(),
                    initialData,
                    TransitionTime);
            }
            // 武器以外は別ポップアップで表示する
            else
            {
                var initialData = new CommonObjectDetailPopup.InitData()
                {
                    cardModel = cardModel
                };
                OnShowPopup(CommonObjectDetailPopupName, initialData);
            }
        }
        #endregion
    }
}
