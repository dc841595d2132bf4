/*
 * Runs the login screen from app start to the first in-game scene. Awake and Start set up app
 * settings and resolution and make sure master tables exist locally. When the logo animation ends,
 * OnEnterState shows the top UI, checks for maintenance and starts platform login. The login
 * button, AGLogin or auto-login then calls OnTransitionSceneStart, which runs StartLoginSequence
 * as one restartable coroutine: it clears local user records, logs in, fetches user data, may wait
 * for terms agreement, then chains every download step in InitializeAfterLogin. Its completion
 * callback picks a tutorial scene, or shows the once-a-day life-time screen before My Page. Many
 * steps turn callback APIs into sequential steps through local flags and WaitUntil.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using AG;
using AG.Net;
using AG.Platform;
using AG.Protocol;
using Alice.AssetBundle;
using Alice.AssetBundle.Card;
using Alice.AssetBundle.Tips;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Data.Login;
using Alice.Data.MyPage;
using Alice.Data.OptionSetting;
using Alice.EventHandler.Common;
using Alice.EventHandler.Login;
using Alice.EventHandler.Transfer;
using Alice.Manager.Bgm;
using Alice.Manager.Common;
using Alice.Manager.LocalPush;
using Alice.Manager.QuestBattle;
using Alice.Model.Card;
using Alice.Model.Mst;
using Alice.Model.Penalty;
using Alice.Model.QuestOutBattle;
using Alice.Model.User;
using Alice.Net.Http;
using Alice.Net.Http.Character;
using Alice.Net.Http.Common;
using Alice.Net.Http.Config;
using Alice.Net.Http.Guild;
using Alice.Net.Http.Item;
using Alice.Net.Http.LifeTime;
using Alice.Net.Http.Mst;
using Alice.Net.Http.MstVersion;
using Alice.Net.Http.Penalty;
using Alice.Net.Http.Tutorial;
using Alice.Net.Http.User;
using Alice.Util;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.LifeTime;
using Alice.View.Login;
using Alice.View.Tips;
using Alice.View.Transfer;
using Alice.View.WebView;
using Aries.Common;
using Aries.DebugUtilities;
using Aries.GameLib;
using Aries.GameLib.Login;
using Aries.GameLib.Migration;
using Aries.Http;
using Aries.Http.Util;
using DG.Tweening;
using QuaviNex;
using QuaviNex.KeywordFilter;
using MsgPack;
using SPFX;
using Theater.Data.Login;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using RenvaNix.AssetBundles;
using RenvaNix.Config;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;
using RenvaNix.Manager.ResourceFile;
using RenvaNix.Manager.Sound;
using RenvaNix.Util;
using Object = UnityEngine.Object;

namespace Alice.Controller.Login
{
    /// <summary>
    /// The class implements these handler interfaces so that popups, host and cache views, and the
    /// migration sequence can call back into it; ExecuteMigration passes this instance as the
    /// migration handler.
    /// </summary>
    public class LoginMenuController : BaseController,IGameLibMigrationEventHandler, IClearCacheEventHandler, ITransferInputEventHandler, IResetAccountEventHandler, IResetHostEventHandler, ISelectHostEventHandler,ISupportEventHandler
    {
        // First load login UI scene. Second load tutorial gacha UI scene
        private const string TransferInputPopupName = "TransferInputPopup";
        /// <summary>
        /// One popup name serves both results: OnMigrationFailure shows the failure text in it, and
        /// OnMigrationSuccess shows the success text with an OK action.
        /// </summary>
        private const string TransferResultPopupName = "TransferResultPopup";
        private const string loginFailurePopupName = "LoginFailurePopup";
        private const string transfertSuccesStr = "資料轉移完成。";
        /// <summary>
        /// Shown by OnMigrationFailure for every failure kind, including verification errors and
        /// payment-server maintenance, so the user never sees the server's code or description.
        /// </summary>
        private const string transfertFailureStr = "ID或密碼不正確。\r\n請再確認一次。";
        private const string migrationLoginFailureStr = "這個裝置已完成繼承。\r\n請將遊戲解除安裝。";

        /// <summary>
        /// Gate for CheckAndDownloadMasterData. initLocalMst sets it at once when the local DB
        /// already has more than one version summary record; otherwise it is set only after initMst
        /// has loaded every bundled table.
        /// </summary>
        private bool localMstinited = false;

        /// <summary>
        /// Static, so it survives scene reloads. AGLogin and OnClickLoginBth store the current
        /// scene name here, and OnEnable reuses it when isAutoLogin is set.
        /// </summary>
        public static string directSceneName;
        /// <summary>
        /// Static switch read in OnEnable to start login with no button press. In the editor, the
        /// login completion callback clears it and transitions to the requested scene instead of
        /// taking the tutorial or My Page routes.
        /// </summary>
        public static bool isAutoLogin = false;
        /// <summary>
        /// Only Complete is read, as the gauge size in StartLoginSequence; with Login at 0,
        /// Complete is 1, so that gauge has one step.
        /// </summary>
        private enum LoginSequenceType
        {
            Login,
            Complete,
        }

        /// <summary>
        /// Only Complete is read: its value 6 sizes the gauge in UserSettingsSequence, which calls
        /// ProgressGauge exactly six times (life time, guild, mini tutorial, config, one
        /// unconditional step and one after the final wait).
        /// </summary>
        private enum UserSettingsSequenceType
        {
            GuildData,
            UserMiniTutorialData,
            Config,
            LifeTime,
            PenaltyUserDataFromCacheOrDownload,
            PushNotificationConfig,
            Complete,
        }

        /// <summary>
        /// Filled by the life-time request in UserSettingsSequence and later handed to
        /// lifeTimeView.SetUI by SetLifeTime.
        /// </summary>
        private string lifeTime = string.Empty;

        /// <summary>
        /// Handle of the running resource-file download. DownloadResourceFileSequence stops any
        /// earlier one before starting a new one and clears the handle when it is done.
        /// </summary>
        private Coroutine resourceFileCoroutine;
        [Header("テスト用：初回起動時かどうか")]
        [SerializeField]
        private bool isFirstAccess; // 初回起動したかどうか

        [Header("テスト用：憎悪編かどうか")]
        [SerializeField]
        private bool isSecondStage; // 憎悪編かどうか

        /// <summary>
        /// Its Animator receives the "fadeOut" trigger when the logo state ends, whichever story
        /// branch is taken.
        /// </summary>
        [SerializeField]
        private GameObject topWhiteImage;

        /// <summary>
        /// While this object is active, tryLogin returns without doing anything; OnEnterState hides
        /// it at CompanyLogoEnd before calling tryLogin.
        /// </summary>
        [SerializeField]
        private GameObject companyLogoParts;

        [SerializeField]
        private GameObject commonParts;

        [SerializeField]
        private LoginMenuMainView loginMenuMainView;

        [SerializeField]
        private LifeTimeView lifeTimeView;

        /// <summary>
        /// An SPFX effect. Start wires its StoppedEvent to NoiseEffectEndEvent, and CheckLifeTime
        /// activates it, so the end of the effect drives the move to the life-time view.
        /// </summary>
        [SerializeField]
        private GameObject noiseTypographyParts;

        [SerializeField]
        private GameObject noiseTypographyBackgroundParts;

        /// <summary>
        /// Start fills both from PlayerPrefs. OnClickLoginBth reads only the account text, which
        /// becomes the user UUID and action token.
        /// </summary>
        [SerializeField]
        private InputField accountInput,passwordInput;

        /// <summary>
        /// Hidden as soon as the server login call succeeds.
        /// </summary>
        [SerializeField]
        private GameObject loginInputForm;
        
        //login test
        [SerializeField]
        private GameObject DebugButton;
        /// <summary>
        /// Set once StartLoginSequence has passed the user-data and terms steps; no code in this
        /// class resets it. From then on OnTransitionSceneStart returns at once, so repeated
        /// presses cannot start a second download run.
        /// </summary>
        private bool isStartDownload = false;
        /// <summary>
        /// Set only by OnLegalDocumentAgree when the server reports success; StartLoginSequence
        /// waits on it when the next tutorial id is 1.
        /// </summary>
        private bool isAgreeLegalDocument = false;
        private bool isFirstBoot = false;
        /// <summary>
        /// Stays 0 until TutorialApi answers, which happens only for tutorial users. Values up to 3
        /// select tutorial-only downloads, values above 3 also load the Gvg BGM, and the completion
        /// switch in OnTransitionSceneStart maps each value to a scene.
        /// </summary>
        private int nextTutorialMstId = 0;
        /// <summary>
        /// Set when the user-data request completes. Every later step that calls IsTutorial or
        /// reads GvgCharacterMstId depends on it.
        /// </summary>
        private UserModel userModel = null;

        /// <summary>
        /// Kept so that OnTransitionSceneStart can stop a still-running sequence before it starts a
        /// fresh one.
        /// </summary>
        private Coroutine loginCoroutine;
        private ICommonSeConfig soundSeConfig;
        /// <summary>
        /// The ID/password popup kept from OnIdPasswordConfirmClick, so that OnMigrationSuccess can
        /// hide it before showing the result.
        /// </summary>
        private TransferInputPopupParts transfertResultView = null;
        /// <summary>
        /// Static, so InitLoginAppConfig runs only on the first Awake in the process, even when the
        /// login scene is loaded again.
        /// </summary>
        private static bool firstInitComplete = false;
        /// <summary>
        /// Set only by a successful maintenance check in tryLogin; until then OnClickLoginBth
        /// ignores presses.
        /// </summary>
        public static bool checkedMaintenance;
        private GameLibLoginSequence loginApi;
        private Alice.Core.Login.GameLibLoginHandler handler;

        /// <summary>
        /// Wraps the callback-style CheckAndDownloadMasterData so that InitializeAfterLogin can
        /// simply yield on it.
        /// </summary>
        private IEnumerator DownloadMstSequence()
        {
            bool isFinishMasterData = false;
            StartCoroutine(CheckAndDownloadMasterData(delegate
            {
                isFinishMasterData = true;
            }));
            yield return new WaitUntil(() => isFinishMasterData);
        }

        /// <summary>
        /// Loads the master tables that ship in streaming assets. It reads the bundled version list
        /// as a MessagePack container, starts one local loader per table and counts completions.
        /// For example, three summaries give maxMstNum 3, and the wait ends once all three addF
        /// calls have raised curMstNum to 3. If the WWW request fails, both counts stay 0 and the
        /// callback still runs, so localMstinited becomes true either way.
        /// </summary>
        private IEnumerator initMst(Action callback)
        {
            string url = AGUtil.GetStreamingAssetsPath() + "/api/mst/check_mst_version";
            WWW www = new WWW(url);
            yield return www;
            int maxMstNum = 0;
            int curMstNum = 0;

            if (www.error == null)
            {
                var packer = new ObjectPacker();
                var responseCointainer = packer.Unpack<TelvonexResContainer<MstVersionRes>>(www.bytes);
                foreach (var mstVersionSummaryRecord in responseCointainer.payload.mstVersionSummaryList)
                {
                    maxMstNum++;
                    // Local function captured by each loader; every completion raises the shared
                    // counter that the final wait compares against maxMstNum.
                    void addF()
                    {
                        curMstNum++;
                    };
                    StartCoroutine(MstApi.GetMstWWWLocal(mstVersionSummaryRecord.mstTableId, addF));
                    // Waits one frame between loaders, so the table loads start spread across
                    // frames rather than all at once.
                    yield return new WaitForEndOfFrame();
                }
            }

            // The response bytes have already been unpacked, so the request is released before
            // waiting on the table loaders.
            www.Dispose();
            www = null;
            if (maxMstNum != curMstNum)
            {
                yield return new WaitUntil(() => maxMstNum == curMstNum);
            }
            callback();
        }

        /// <summary>
        /// Treats the local DB as ready when it holds more than one version summary record. With 0
        /// or 1 records, for example right after Start deleted the DB files on first boot, it loads
        /// the bundled tables and sets the flag only when they finish.
        /// </summary>
        public void initLocalMst()
        {

            var localRecordSummaries = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.MstVersionSummary.MstVersionSummaryRecord>()
                .ToArray();
            localMstinited = localRecordSummaries.Length > 1 ? true : false;

            if (!localMstinited)
            {
                StartCoroutine(initMst(delegate{
                    localMstinited = true;
                })); 
            }
        }

        /// <summary>
        /// MstVersion情報の更新を行う
        /// </summary>
        public IEnumerator CheckAndDownloadMasterData(Action callback)
        {
            yield return new WaitUntil(() => localMstinited);
            MstVersionRes res = null;

            var recordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.MstVersionSummary.MstVersionSummaryRecord>()
                .ToArray();
            MstVersionApi.CheckMstVersion(recordList, (MstVersionRes resData) => { res = resData; });

            // Check用リクエストの終了を待つ
            yield return new WaitUntil(() => res != null);

            // ヘッダ更新
            AppConfig.AddApiRequestHeader("X-RESOURCE-MST-VERSION", res.lastCreatedTime);
            MstApi.onFinishGetAllMst = () =>
            {

                Debug.Log("onFinishGetAllMst");
                // マスタデータ再取得フラグを解除
                MstApi.onFinishGetEachMst = null;
                callback();
            };

            // The gauge gets two steps per table because each table advances it twice: once right
            // after its request is issued, and once through onFinishGetEachMst when it arrives.
            // For example, 5 tables give a 10-step gauge.
            if (res.mstVersionSummaryList.Count() > 0)
            {
                // ゲージを初期化
                EventMaskCanvas.Instance.InitializeGauge(res.mstVersionSummaryList.Count() * 2);
                // マスタデータ再取得フラグを設定
                MstApi.onFinishGetEachMst = new Action(() =>
                {
                    EventMaskCanvas.Instance.ProgressGauge();
                });
            }

            var times = 0;
            foreach (var mstVersionSummaryRecord in res.mstVersionSummaryList)
            {
                // times is reset after reaching 1, so the loop yields after every record: one
                // table request is issued per frame.
                times++;

                // Marks the card master as changed so that LoadCardSprite later re-checks every
                // card asset bundle even if the resource list version is unchanged.
                if (mstVersionSummaryRecord.mstTableId == (int)MstApi.MstTable.CardMst)
                {
                    var statusData = StoredValueBase.GetValue<ABDLStatusData>();
                    statusData.isCardMstChanged = true;
                    StoredValueBase.SetValue(statusData);
                }
                //回顧允许重新下载
                if (mstVersionSummaryRecord.mstTableId == (int)MstApi.MstTable.RetrospectMst)
                {
                    // Clears the GvG, tutorial and movie download flags so that the resource
                    // download steps fetch those files again.
                    var download = StoredValueBase.GetValue<ResourceFileDownloadStatusData>();
                    download.isDownloadGvgRes = false;
                    download.isDownloadTutorialRes = false;
                    download.isDownloadMovieRes = false;
                    StoredValueBase.SetValue<ResourceFileDownloadStatusData>(download);
                }
                MstApi.GetMstList(mstVersionSummaryRecord.mstTableId);
                EventMaskCanvas.Instance.ProgressGauge();
                if (times==1)
                {
                    yield return null;
                    times = 0;
                }
            }

            // Completion is reported here directly when MstApi says it has no connection in
            // progress; this is how the wait in DownloadMstSequence can end without
            // onFinishGetAllMst firing.
            if (!MstApi.IsConnection())
            {
                Debug.Log("<color=red>no mst data download</color>");
                callback();
            }
        }

        //加载手机卡 tutorial
        private IEnumerator LoadTutorialCardSprite()
        {
            EventMaskCanvas.Instance.SetGauge(1, 3);
            var cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
            var tutorialCardMstModel = cardMstModelList.FirstOrDefault((model) => model.AssetBundleName == "card/0");
            if (tutorialCardMstModel == null)
            {
                Debug.LogError("LoadTutorialCardSprite::tutorialCardMstModel==null");
            }

            var isFinish = false;
            StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(tutorialCardMstModel, () => { isFinish = true; }));
            yield return new WaitUntil(() => isFinish);
        }

        //加载手机卡
        private IEnumerator LoadCardSprite()
        {
            var statusData = StoredValueBase.GetValue<ABDLStatusData>();
            var changed = statusData.isCardMstChanged || AGABResList.GetLocalFileVersion() != statusData.version;
            if (changed)
            {
                var cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
                var targetCardMstModelList = cardMstModelList.GroupBy((cardMstModel) => cardMstModel.cardMstRecord.assetBundleName).Select((cardMstModel) => cardMstModel.First());
                var allFinish = new bool[targetCardMstModelList.Count()];
                allFinish.ForEach((x) => x = false);
                EventMaskCanvas.Instance.InitializeGauge(targetCardMstModelList.Count());
                long totalBytes = 0;

                targetCardMstModelList.For((elem, index) =>
                {
                    var uri = null as string;
                    var data = null as byte[];
                    if (!LoadABOperationLocal.LocalABIdenticalWithServer(elem.AssetBundleName,ref uri,ref data))
                    {
                        string nameInHash = LoadABOperation.GetNameInHashList(elem.AssetBundleName);
                        long size = AGABResList.ReadFromLocal().GetSize(nameInHash);

                        totalBytes += size;
                    }
                });

                // The download confirmation is shown only when there are bytes to fetch.
                if (totalBytes > 0)
                {
                    yield return AGUtil.OnDownloadConfirm(totalBytes);
                    yield return targetCardMstModelList.For((elem, index) =>
                    {
                        // Each load runs as its own coroutine and marks only its own slot, so the
                        // loads run in parallel and finish in any order.
                        StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(elem, () =>
                        {
                            allFinish[index] = true;
                            EventMaskCanvas.Instance.ProgressGauge();
                        }));

                        return null;
                    });

                    // すべてのカードSpriteの読み込みが終了するまで待つ
                    yield return new WaitUntil(() => allFinish.All(x => { bool test = true; return x == test; }));
                    EventMaskCanvas.Instance.SetLoadingHintText("加載中，此過程不消耗流量…");

                    // The change flag and the current resource list version are saved together, so
                    // the next login skips this whole step unless either one changes again.
                    statusData.isCardMstChanged = false;
                    statusData.version = AGABResList.GetLocalFileVersion();
                    StoredValueBase.SetValue(statusData);
                }
                else
                {
                    EventMaskCanvas.Instance.SetLoadingHintText("正在加載，不會消耗流量");
                }
            }
        }
        #region init
        protected override bool IsViewHeader
        {
            get
            {
                return false;
            }
        }

        protected override bool IsViewFooter
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Prepares process-wide state before the base controller starts. The UUID is cleared so
        /// that no user id from an earlier session is used. The log filter is lowered to errors
        /// only, the frame rate is fixed at 30, and the scene manager and the connection counter
        /// are reset. base.Awake runs only after all of these are in place.
        /// </summary>
        protected override void Awake()
        {
            DebugButton.SetActive(false);

            AGUtil.InitAGRoot();

            Input.multiTouchEnabled = false;

            // ユーザIDの情報を初期化
            TelvonexUserInfo.UUID = null;

            // User-AgentのProductNameを反映する
            UserAgent.ProductName = Aries.NativeInterfaces.NativeUtilitiesPluginInterface.GetApplicationPackageName();
            UserAgent.BundleVersion = Aries.NativeInterfaces.NativeUtilitiesPluginInterface.GetVersionName();

            // ログのレベルの調整
            Debug.logger.filterLogType = LogType.Error;

            Application.targetFrameRate = 30;

            if (firstInitComplete == false)
            {
                AppConfig.InitLoginAppConfig();
                firstInitComplete = true;
            }

            AriesSingleton<AppSceneManager>.Instance.Init();
            AppMsgPackDataApi.ResetConnectionCount();
            UniWebViewPlugin.Init(name, 0, 0, 0, 0);
           

            //加载界面
            base.Awake();
        }

        /// <summary>
        /// Refills the inputs from the "debug_uuid" and "password" PlayerPrefs keys. Initializer
        /// exceptions are only logged, so the screen keeps loading. On first boot every local DB
        /// file is deleted before initLocalMst reads the version summaries, so such a launch
        /// reloads the bundled master tables.
        /// </summary>
        IEnumerator Start()
        {
            var account = PlayerPrefs.GetString("debug_uuid", string.Empty);
            var password = PlayerPrefs.GetString("password", string.Empty);
            if (account != null && account != string.Empty)
            {
                accountInput.text = account;
                passwordInput.text = password;
            }

            try
            {
                Initializer.Initialize();
            }
            catch (Exception e)
            {
                Debug.LogWarning("Exception " + e.Message);
            }

            // The life-time view stays hidden until SetLifeTime turns it on after the noise effect
            // ends.
            lifeTimeView.gameObject.SetActive(false);

            noiseTypographyParts.GetComponent<SPFXInstanceBase>().StoppedEvent = delegate
            {
                NoiseEffectEndEvent();
            };

            ResolutionManager.SaveOriginalResolution(); // 実機では最初の一回のみでいい
            ResolutionManager.SetResolution();

            yield return new WaitForEndOfFrame();
            var userGameProgressModel = AriesSingleton<UserGameProgressModelRepository>.Instance.Get();
            isFirstBoot = userGameProgressModel.IsFirstBoot;
            if (isFirstBoot)
            {
                AriesSingleton<Rdb>.Instance.DeleteAllLocalDBFile();
            }
            yield return new WaitForEndOfFrame();

            this.initLocalMst();
        }

        /// <summary>
        /// Called when the noise effect stops. It hides both effect layers and moves on to the
        /// life-time view, which then leads to My Page.
        /// </summary>
        private void NoiseEffectEndEvent()
        {
            if (noiseTypographyBackgroundParts != null)
            {
                noiseTypographyBackgroundParts.gameObject.SetActive(false);
            }
            noiseTypographyParts.gameObject.SetActive(false);
            SetLifeTime();
        }

        /// <summary>
        /// Needs two conditions: the network config is loaded and the company logo is gone.
        /// OnEnterState and onMulitLineLoaded both call it, so whichever of the two events comes
        /// last gets through. Success marks maintenance as checked and starts the platform SDK
        /// login.
        /// </summary>
        private void tryLogin()
        {
            if (!NetHelper.Instance.LoadedNetConfig || companyLogoParts.activeSelf)
            {
                return;
            }

            AGMaintenanceApi.GetMaintenance((MaintenanceRes res) =>
            {
                checkedMaintenance = true;
                SDKMgr.Instance.login();
                Debug.Log("****检查 服务器维护成功***");
            }, (IEnumerable<TelvonexResError> error) =>
            {
                //登录报错
                Debug.LogError("****检查 服务器维护失败***");
                // The server's reason is shown, and OK asks for the maintenance check again.
                OnShowErrorPopup(error, tryLogin);
            });

        }

        /// <summary>
        /// The second entry into tryLogin, for when the network side becomes ready after the logo
        /// has already ended.
        /// </summary>
        public void onMulitLineLoaded()
        {
            tryLogin();
        }

        /// <summary>
        /// Reacts only to the animator state "CompanyLogoEnd". There it hides the logo, starts the
        /// maintenance check and clears the stored first-boot flag, so later launches no longer
        /// count as first boot. Then it reveals the top UI with a different argument for the
        /// Hatred, Real and tutorial map groups; the Real branch also recolors the gauge number
        /// text. Finally the login BGM and the tutorial bundle extraction start as parallel
        /// coroutines.
        /// </summary>
        public override void OnEnterState(Animator animator, AnimatorStateInfo state, Int32 layer)
        {
            var userGameProgressModel = AriesSingleton<UserGameProgressModelRepository>.Instance.Get();

            if (state.IsName("CompanyLogoEnd"))
            {
                EventMaskCanvas.Instance.Show(MaskType.Api,TipsMstModel.TipsType.Quest);
                companyLogoParts.SetActive(false);
                tryLogin();
                isFirstBoot = userGameProgressModel.IsFirstBoot;
                if (isFirstBoot)
                {
                    AriesSingleton<UserGameProgressModelRepository>.Instance.SetFirstBoot(false);
                }
                //憎悪編であれば下の白幕エフェクトから登場する
                if (userGameProgressModel.QuestMapGroupType == QuestMapGroupType.Hatred)
                {
                    loginMenuMainView.TopPartsAppears(2);
                    commonParts.SetActive(true);
                    topWhiteImage.GetComponent<Animator>().SetTrigger("fadeOut");
                    loginMenuMainView.SupportButtonAppears();
                }
                //本編であれば上のUIから登場する
                else if (userGameProgressModel.QuestMapGroupType == QuestMapGroupType.Real) 
                {
                    loginMenuMainView.TopPartsAppears(3);
                    commonParts.SetActive(true);
                    topWhiteImage.GetComponent<Animator>().SetTrigger("fadeOut");
                    loginMenuMainView.SupportButtonAppears();
                    EventMaskCanvas.Instance.SetGaugeLoadingNumTextColor(ViewDefine.buttonEnableColor);
                }
                //チュートリアル
                else
                {
                    loginMenuMainView.TopPartsAppears(1);
                    commonParts.SetActive(true);
                    topWhiteImage.GetComponent<Animator>().SetTrigger("fadeOut");
                    loginMenuMainView.SupportButtonAppears();
                }
                StartCoroutine(PlayLoginBGM());
                StartCoroutine(ExtractTutorialAB());
            }
        }

        /// <summary>
        /// Plays the login track only after InitSound has finished loading it; starting playback
        /// earlier would find no loaded sound.
        /// </summary>
        private IEnumerator PlayLoginBGM()
        {
            // サウンドの初期化が終わるまで待つ
            var isFinishSoundManager = false;

            StartCoroutine(InitSound(() =>
            {
                isFinishSoundManager = true;
            }));

            yield return new WaitUntil(() => isFinishSoundManager);

            // ログイン画面専用曲の再生
            BgmManager.PlayLogin();
        }

        /// <summary>
        /// Copies the listed bundle files from streaming assets into the asset-bundle save
        /// directory, creating the directory when needed. A file that already exists is skipped and
        /// never overwritten, so this runs again harmlessly on later launches.
        /// </summary>
        private IEnumerator ExtractTutorialAB()
        {
            string[] filenames = {
                "assetbundles/card/0"
            };

            foreach (var filename in filenames)
            {
                var uri = AGUtil.GetStreamingAssetsPath() + "/" + filename;
                var outputFilePath = AGABResList.GetSaveDir() + filename;

                if (!File.Exists(outputFilePath))
                {
                    if (!Directory.Exists(Path.GetDirectoryName(outputFilePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(outputFilePath));
                    }

                    var www = new WWW(uri);
                    yield return www;

                    File.WriteAllBytes(outputFilePath, www.bytes);
                }
            }
        }

        /// <summary>
        /// サウンドのロードと設定を行います.
        /// </summary>
        private IEnumerator InitSound(Action callback)
        {
            var isFinishSoundManagerInit = false;

            StartCoroutine(SoundManager.Instance.Init(() =>
            {
                isFinishSoundManagerInit = true;
            }));

            yield return new WaitUntil(() => isFinishSoundManagerInit);

            var volumeConfigValue = VolumeConfigValue.GetVolumeConfigValue();
            // Init値設定
            SoundManager.Instance.InitVolume(
                volumeConfigValue.bgmVolume,
                volumeConfigValue.seVolume,
                volumeConfigValue.voiceVolume
                );
            // ログイン画面専用曲の読み込み
            BgmManager.LoadLogin();

            // ログイン画面で使うサウンドの読み込み
            SoundManager.Instance.LoadCueSheet("se_common", false, true);

            SoundManager.Instance.StopAll(); // すべての再生中止

            callback();
        }

        /// <summary>
        /// Runs on every enable, not only once. When the static isAutoLogin flag is set, login
        /// starts straight away with the scene name stored in directSceneName.
        /// </summary>
        protected override void OnEnable()
        {
            AppConfig.Initialize();
            SetupExceptionViewer();
            SetupView();

            if (isAutoLogin)
            {
                OnTransitionSceneStart(directSceneName, true);
            }
        }

        private void SetupView()
        {
        }
        #endregion
        /// <summary>
        /// Public login entry without the maintenance gate or the UUID input; it stores the current
        /// scene name and starts the same sequence as the login button.
        /// </summary>
        public void AGLogin()
        {            
            directSceneName = this.gameObject.scene.name;
            Debug.Log("directSceneName: " + directSceneName);
            OnTransitionSceneStart(directSceneName, true);
        }
        // ログインボタンを押した時のアクション
        public void OnClickLoginBth()
        {
            if (!checkedMaintenance)
            {
                return;
            }
            var account = accountInput.text;
            if (account != null && account != string.Empty)
            {
                TelvonexUserInfo.UUID = account;
                TelvonexUserInfo.ActionToken = account;
                PlayerPrefs.SetString("debug_uuid", TelvonexUserInfo.UUID);

                directSceneName = this.gameObject.scene.name;
                Debug.Log("directSceneName: " + directSceneName);
                OnTransitionSceneStart(directSceneName, true);
            }
            else
            {
                Debug.LogError("*****请输入用户ID*******");
            }
        }

        /// <summary>
        /// Keeps the screen awake for the whole sequence. It deletes every local user record type
        /// and clears the record, item and character caches, so nothing from an earlier session is
        /// read. It logs in, fetches user data and, for a tutorial user, gets the next tutorial id.
        /// With isLoadData false, as in OnResetAccount, the download chain is skipped and only the
        /// success callback runs.
        /// </summary>
        private IEnumerator StartLoginSequence(Action onSuccess, bool isLoadData = true)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            this.loginMenuMainView.TopStartDisappears();
            //ロード開始準備
            EventMaskCanvas.Instance.ShowProcess();
            EventMaskCanvas.Instance.ShowGauge();
            EventMaskCanvas.Instance.InitializeGauge((int)LoginSequenceType.Complete);

            var types = GetLocalUserRecordTypes();
            foreach (var type in types) {
                AriesSingleton<Rdb>.Instance.DeleteAll(type);
            }
            AriesSingleton<Rdb>.Instance.ClearRecordCache();
            ItemApi.OnResetCache();
            CharacterApi.OnResetCache();
            yield return null;
            Debug.Log("请求登陆");
            var isFinishLogin = false;
            AGLoginReq req = AGLoginReq.Create();
            // On success the user and session ids go into TelvonexUserInfo for the requests that
            // follow; the mask-word version and check flag are handed to the keyword filter
            // service. The failure callback also sets isFinishLogin, so the sequence moves on
            // after a failed login as well.
            AGLoginAPI.Login(req, 
                res => {
                    isFinishLogin = true;
                    Aries.Http.TelvonexUserInfo.UserId = res.userId;
                    Aries.Http.TelvonexUserInfo.SessionId = res.sessionId;
                    SDKMgr.Instance.notifyZone();
                    loginInputForm.SetActive(false);

                    Service.SrvVERSION = res.maskWordVersion;
                    Service.checkFilterWords = res.checkMaskWord;

                    Debug.Log("****res login success***");
                    AppsflyerController.Instance.setUserId(res.userId.ToString());
                    AppsflyerController.Instance.sendEventListen("af_login", string.Empty);
                }, 
                (error, res) => {
                    //登录报错
                    isFinishLogin = true;
                    Debug.LogError("****res login fail***");
            });

            yield return new WaitUntil(() => isFinishLogin);
            //ゲージ 1/3
            EventMaskCanvas.Instance.ProgressGauge();

            var isFinishUserData = false;
            UserApi.GetUserData(res =>
            {
                isFinishUserData = true;
                userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
                // Formatting the player id or passing it to the crash reporter may throw; the
                // exception is only logged so login is not stopped.
                try
                {
                    BuglyAgent.SetUserId(res.userData.playerId.ToString("#,0".PadLeft(11, '0')));
                }
                catch (Exception e)
                {
                    Debug.LogError("Catch Bugly SetUserId Exception:" + e.Message);
                }
            });
            yield return new WaitUntil(() => isFinishUserData);

            if (userModel.IsTutorial())
            {
                var isGetNextTutorialMstId = false;
                TutorialApi.GetNextTutorialMstId((TutorialApi.GetNextTutorialMstIdRes res) =>
                {
                    isGetNextTutorialMstId = true;
                    nextTutorialMstId = res.nextTutorialMstId;
                }, OnShowErrorPopup);

                yield return new WaitUntil(() => isGetNextTutorialMstId);

                // An id of 1 means the terms popup comes first: the masks are hidden, the sequence
                // waits for OnLegalDocumentAgree, and then the mask and a fresh gauge come back.
                // That handler also sets the id to 2, so such a user gets tutorial-only downloads
                // and then the TutorialGacha scene.
                if (nextTutorialMstId == 1)
                {
                    EventMaskCanvas.Instance.HideAllMasks();
                    EventMaskCanvas.Instance.HideProcess();
                    EventMaskCanvas.Instance.HideGauge();
                    OnShowPopup("TermsPopup");

                    yield return new WaitUntil(() => isAgreeLegalDocument);
                    EventMaskCanvas.Instance.Show(MaskType.Transition,TipsMstModel.TipsType.Quest);
                    EventMaskCanvas.Instance.ShowProcess();
                    EventMaskCanvas.Instance.ShowGauge();
                    EventMaskCanvas.Instance.InitializeGauge((int)LoginSequenceType.Complete);
                }
            }
            loginMenuMainView.SupportButtonDisappears();

            // From here on OnTransitionSceneStart ignores further calls. Before this point another
            // call stops this coroutine and starts it again.
            isStartDownload = true;

            if (isLoadData)
            {
                yield return StartCoroutine(InitializeAfterLogin());
            }
            
            if (loginMenuMainView != null)
            {
                loginMenuMainView.SetLogText("開始修復物語"+"<size=\"22\">[登入成功]</size>");
            }

            if (onSuccess != null)
            {
                onSuccess();
            }
        }

        /// <summary>
        /// Caches the list of local user record types in the key-value store for all users, keyed
        /// by app version, because scanning the assembly by reflection costs time. The list is
        /// rebuilt when the stored value is missing, cannot be read (the exception is logged and
        /// treated as missing) or was written by another app version.
        /// </summary>
        private IEnumerable<Type> GetLocalUserRecordTypes() {
            var currentVersion = Application.version;
            LocalUserRecordTypesValue localUserRecordTypesValue = null;
            try {
                localUserRecordTypesValue = AriesSingleton<Kvs>.Instance.GetDataSyncForAllUser<LocalUserRecordTypesValue>();
            } catch (Exception e) {
                Debug.LogException(e);
                localUserRecordTypesValue = null;
            }
            if (localUserRecordTypesValue == null || localUserRecordTypesValue.version != currentVersion)
            {
                var newRecordTypeValue = new LocalUserRecordTypesValue();
                newRecordTypeValue.version = Application.version;
                newRecordTypeValue.localUserRecordTypes = GetLocalUserRecordTypesFromAssembly();
                AriesSingleton<Kvs>.Instance.SetDataForAllUser(newRecordTypeValue);
                return newRecordTypeValue.localUserRecordTypes;
            }
            return localUserRecordTypesValue.localUserRecordTypes;
        }

        /// <summary>
        /// Keeps types whose namespace contains "Alice.Data" and whose name contains "Record" but
        /// not "Mst", minus subclasses of ExcludeDeleteLocalUserRecord. For example, FooRecord in
        /// Alice.Data.User is kept, while FooMstRecord is dropped, so master tables survive the
        /// login-time delete.
        /// </summary>
        private IEnumerable<Type> GetLocalUserRecordTypesFromAssembly() {
            var types = System.Reflection.Assembly.GetExecutingAssembly().GetTypes();
            var filterdTypesNameSpace = types.Where(type => !string.IsNullOrEmpty(type.Namespace) && type.Namespace.Contains("Alice.Data"));
            var filterdTypesRecord = filterdTypesNameSpace.Where(type => type.Name.Contains("Record") && !type.Name.Contains("Mst"));
            return filterdTypesRecord
                .Where(type => !type.IsSubclassOf(typeof(ExcludeDeleteLocalUserRecord)))
                .ToList();
        }

        /// <summary>
        /// Runs the post-login loads strictly in order. The resource list comes first because
        /// LoadCardSprite reads bundle sizes from it. Then come the keyword filter, the initial
        /// asset bundles, tips, the full master data, user settings, card bundles and resource
        /// files. Each TotalLoading call advances the overall counter that OnTransitionSceneStart
        /// sized at 10.
        /// </summary>
        private IEnumerator InitializeAfterLogin()
        {
            EventMaskCanvas.Instance.TotalLoading();
            var getResList = false;
            StartCoroutine(AGABResList.GetResList(
                () => {
                    getResList = true;
                })
            );
            yield return new WaitUntil(() => getResList);

            EventMaskCanvas.Instance.TotalLoading();
            var keywordFilterInited = false;
            StartCoroutine(Aries.GameLib.KeywordFilter.Load(() =>
                {
                    keywordFilterInited = true;
                }, null)
            );
            yield return new WaitUntil(() => keywordFilterInited);

            // エフェクト、アイコンなどの初期アセットバンドル読み込み
            var isFinishInitializeAssetBundle = false;
            StartCoroutine(this.InitializeAssetBundle(() => { isFinishInitializeAssetBundle = true; }));
            yield return new WaitUntil(() => isFinishInitializeAssetBundle);

            // ゲージ 2/3

            EventMaskCanvas.Instance.TotalLoading();

            // When AppConfig.ts is set, a connection text is shown here, and the card bundle and
            // resource file steps later skip their downloads.
            if (AppConfig.ts)
            {
                EventMaskCanvas.Instance.setTsText("遊戲服務器連接中...");
            }
            //tips
            yield return StartCoroutine(ShowTipsSequence());
            EventMaskCanvas.Instance.TotalLoading();
            yield return StartCoroutine(DownloadMstSequence());
            EventMaskCanvas.Instance.TotalLoading();
            yield return StartCoroutine(UserSettingsSequence());

            // ゲージ 3/3
            EventMaskCanvas.Instance.TotalLoading();
            yield return StartCoroutine(DownloadAssetBundleSequence());

            yield return StartCoroutine(DownloadResourceFileSequence());

            EventMaskCanvas.Instance.HideProcess();
        }

        // 初期に必要なアセットバンドル
        private IEnumerator InitializeAssetBundle(Action callback)
        {
            EventMaskCanvas.Instance.InitializeGauge(0);

            yield return StartCoroutine(AriesSingleton<AssetLoader>.Instance.InitializeAssetBundle(() =>
            {
                if (callback != null)
                {
                    callback();
                }
            }));
        }

        /// <summary>
        /// Starts one sprite load per character tip in parallel and adds one gauge step per
        /// completion. With an empty list the array is empty and All returns true, so the final
        /// wait ends at once.
        /// </summary>
        private IEnumerator LoadCharcterTipsImages(IEnumerable<TipsMstModel> characterTipsMstModelList)
        {
            var allFinish = new bool[characterTipsMstModelList.Count()];
            allFinish.ForEach((x) => x = false);
            EventMaskCanvas.Instance.InitializeGauge(characterTipsMstModelList.Count());

            yield return characterTipsMstModelList.For((elem, index) =>
            {

                StartCoroutine(AriesSingleton<TipsAssetLoader>.Instance.LoadCharacterTipsSprite(elem, (res) =>
                {
                    allFinish[index] = true;
                    EventMaskCanvas.Instance.ProgressGauge();
                }));

                return null;
            });

            // すべてのSpriteの読み込みが終了するまで待つ
            yield return new WaitUntil(() => allFinish.All(x => { bool test = true; return x == test; }));
        }

        private IEnumerator DownloadAssetBundle(Action callback)
        {
            yield return StartCoroutine(LoadCardSprite());

            if (callback != null)
            {
                callback();
            }
        }

        private IEnumerator DownloadTutorialAssetBundle(Action callback)
        {
            yield return StartCoroutine(LoadTutorialCardSprite());

            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Gacha and My Page BGM always load. The Gvg BGM loads only for users past the tutorial or
        /// with a next tutorial id above 3; for example, id 3 skips it and id 4 loads it. It needs
        /// userModel, so it must run after the user data request.
        /// </summary>
        private void LoadCueSheet()
        {
            BgmManager.LoadGacha();
            BgmManager.LoadMyPage();
            //チュートリアルは直接対戦開始、それ以外は対決招集画面にいくので
            if (!userModel.IsTutorial() || nextTutorialMstId > 3)
            {
                BgmManager.LoadGvg();
            }
        }
        #region メンテする部位

        /// <summary>
        /// Only debug builds get the exception viewer, attached under the shared root object.
        /// </summary>
        private void SetupExceptionViewer()
        {
            if (AppDefine.IsDebugBuild)
            {
                GameObject obj = new GameObject("ExceptionViewer");
                obj.AddComponent<DebugManager>();
                obj.transform.parent = AriesRootObject.Instance().transform;
            }
        }

        /// <summary>
        /// Fetches only the tips table first, so tips can be shown during the much longer full
        /// master download that follows. It fills the mask with those tips, loads the character tip
        /// images, and leaves the character tips mask showing for the rest of loading.
        /// </summary>
        private IEnumerator ShowTipsSequence()
        {
            // Tips情報を読み込み
            var isFinishTargetMasterData = false;
            DownLoadTargetMasterData(MstApi.MstTable.TipsMst, () =>
            {
                isFinishTargetMasterData = true;
            });

            // Tips情報を読み込み終わるまで待つ
            yield return new WaitUntil(() => isFinishTargetMasterData);

            var tipsMstModelList = AriesSingleton<TipsMstModelRepository>.Instance.GetAll();

            EventMaskCanvas.Instance.Init(tipsMstModelList);

            // 指定のキャラのTipsの画像情報を読み込み
            var characterTipsMstModelList = AriesSingleton<TipsMstModelRepository>.Instance.GetCharacterTipsMstModel();
            yield return StartCoroutine(LoadCharcterTipsImages(characterTipsMstModelList));

            //テキスト色変更
            EventMaskCanvas.Instance.SetLoadingTextColor("#e0d8cb");

            // Tipsを表示
            EventMaskCanvas.Instance.Show(MaskType.Tips, TipsMstModel.TipsType.Character);
        }

        /// <summary>
        /// Picks one of three paths. A tutorial user with a next id of 3 or less loads only the
        /// tutorial card, AppConfig.ts skips the step, and everyone else gets the full card check.
        /// It waits only when the flag has not already been set without a coroutine.
        /// </summary>
        private IEnumerator DownloadAssetBundleSequence()
        {
            // アセットバンドルの読み込み
            // 本来ならログイン後自動的に行いたいが、ログインするには最初にアセットバンドルをロードしておく必要がある
            var isFinishAssetBundle = false;

            if (userModel.IsTutorial() && nextTutorialMstId <= 3)
            {
                StartCoroutine(DownloadTutorialAssetBundle(() => isFinishAssetBundle = true));
            }
            else if (AppConfig.ts)
                isFinishAssetBundle = true;
            else
            {
                StartCoroutine(DownloadAssetBundle(() => isFinishAssetBundle = true));
            }

            if (!isFinishAssetBundle)
            {
                yield return new WaitUntil(() => isFinishAssetBundle);
            }
        }

        /// <summary>
        /// Uses the same three-way choice as the asset bundle step, except that tutorial users
        /// download the tutorial resources only when the manager reports an update. The stored
        /// coroutine handle lets a later run stop an unfinished download. Cue sheets load last,
        /// once userModel and nextTutorialMstId are settled.
        /// </summary>
        private IEnumerator DownloadResourceFileSequence()
        {
            Debug.Log("リソースファイルダウンロードチェック");
            if (resourceFileCoroutine != null)
            {
                StopCoroutine(resourceFileCoroutine);
            }
            bool isFinishResourceFile = false;
            if (userModel.IsTutorial() && nextTutorialMstId <= 3)
            {
                if(RenvaNix.Core.Common.SingletonMonoBehaviour<ResourceFileDownloadManager>.Instance.HasResourceFileUpdate)
                {
                    resourceFileCoroutine = StartCoroutine(RenvaNix.Core.Common.SingletonMonoBehaviour<ResourceFileDownloadManager>.Instance.DownloadTutorialResourceFile(() => isFinishResourceFile = true));
                }
                else
                {
                    isFinishResourceFile = true;
                }
            }
            //審査用バージョンであれば強制ダウンロードしない
            else if (AppConfig.ts)
                isFinishResourceFile = true;
            else
            {
                resourceFileCoroutine = StartCoroutine(RenvaNix.Core.Common.SingletonMonoBehaviour<ResourceFileDownloadManager>.Instance.DownloadResourceFile(false, (tf) => isFinishResourceFile = true, true));
            }

            if (!isFinishResourceFile)
            {
                yield return new WaitUntil(() => isFinishResourceFile);
            }

            resourceFileCoroutine = null;
            LoadCueSheet();
        }

        

        /// <summary>
        /// Fetches the life time on its own first, then starts the guild, mini tutorial, config and
        /// penalty requests together and waits for all of them. The life-time and guild requests
        /// pass no error handler, while the config and penalty requests show an error popup on
        /// failure.
        /// </summary>
        private IEnumerator UserSettingsSequence()
        {
            EventMaskCanvas.Instance.InitializeGauge((int)UserSettingsSequenceType.Complete);

            // ライフの取得
            var isFinishLifeTime = false;
            LifeTimeApi.GetLifeTime(
                (LifeTimeApi.GetLifeTimRes res) =>
                {
                    this.lifeTime = res.lifeTime;
                    isFinishLifeTime = true;
                    EventMaskCanvas.Instance.ProgressGauge();
                }, null, false);
            yield return new WaitUntil(() => isFinishLifeTime);

            // 同盟関連のDB取得
            var isFinishGuildData = false;
            GuildApi.GetGuildData(
                _ =>
                {
                    isFinishGuildData = true;
                    EventMaskCanvas.Instance.ProgressGauge();
                }, null,false);

            var isFinishUserMiniTutorialData = false;
            MiniTutorialApi.GetUserMiniTutorialData(
                _ =>
                {
                    isFinishUserMiniTutorialData = true;
                    EventMaskCanvas.Instance.ProgressGauge();
                }, null);

            var isFinishConfig = false;

            ConfigApi.GetConfig(
                (res) =>
                {
                    LoadedConfig.SetLoadedConfig(res);
                    isFinishConfig = true;
                    EventMaskCanvas.Instance.ProgressGauge();
                }, OnShowErrorPopup);

            // This unconditional step, together with the one after the final wait, completes the
            // six steps that Complete sized the gauge for, because the penalty and push
            // notification steps never advance it.
            EventMaskCanvas.Instance.ProgressGauge();

            // ペナルティユーザーデータを取得。もしくはキャッシュから取得
            var isFinishPenaltyUserData = false;
            PenaltyApi.GetPenaltyUserData(
                res =>
                {
                    AriesSingleton<PenaltyModelRepository>.GetInstance().res = res;
                    isFinishPenaltyUserData = true;
                }, OnShowErrorPopup);

            // プッシュ通知設定を取得する

            var isPushNotificationDataLoad = true;
            NotificationHelper.initPushNotificationConfigRes();
            // すべての通信が終わるまで待つ
            yield return new WaitUntil(() => (
                isFinishGuildData &&
                isFinishUserMiniTutorialData &&
                isFinishConfig &&
                isFinishPenaltyUserData &&
                isPushNotificationDataLoad
                ));

            EventMaskCanvas.Instance.ProgressGauge();

            yield return new WaitForEndOfFrame();
        }
        #endregion
        #region host関係
        /// <summary>
        /// Clears every cache and resource file, then exits the app on device, so the next launch
        /// starts with no saved host data.
        /// </summary>
        public void OnResetHost()
        {
            ClearCacheAll();
            if (PlatformUtil.IsEditor())
            {
                StopEditorApplication();
            }
            else
            {
                Application.Quit();
            }
        }

        public void StopEditorApplication()
        {
        }

        /// <summary>
        /// Offered in the inspector's context menu.
        /// </summary>
        [ContextMenu("delete all playerpref keys")]
        public void OnResetAll()
        {
            //password,debug_uuid
            PlayerPrefs.DeleteAll();
        }

        /// <summary>
        /// Clears every cache, runs the library initializer again, adds the host selector's main
        /// and back views to their canvases, and hands control to LoginHostSelectorController.
        /// </summary>
        public void OnSelectHost()
        {
            ClearCacheAll();

            Aries.GameLib.Initializer.Initialize();

            RenvaNix.Core.Common.SingletonMonoBehaviour<SceneCanvasRoot>.Instance.AddView(LoginHostSelectorMainView.Create().gameObject, SceneCanvasType.Main);
            RenvaNix.Core.Common.SingletonMonoBehaviour<SceneCanvasRoot>.Instance.AddView(LoginHostSelectorBackView.Create().gameObject, SceneCanvasType.Back);

            this.SwitchController<LoginHostSelectorController>();
        }

        /// <summary>
        /// Extends OnClearCache by setting the stored resource-file version to 0, so the next
        /// resource check sees an update, and by deleting the resource directory recursively. A
        /// failed delete, for example on a missing directory, is only logged as a warning.
        /// </summary>
        public void ClearCacheAll()
        {
            OnClearCache();

            var fileVersion = AriesSingleton<Kvs>.Instance.GetDataSyncForAllUser<ResourceFileCheckVersionValue>();
            if (fileVersion != null)
            {
                fileVersion.version = 0;
                AriesSingleton<Kvs>.Instance.SetDataForAllUser(fileVersion);
            }

            try
            {
                var resourceDirectory = new System.IO.DirectoryInfo(AriesSingleton<ResourceFileManager>.Instance.LocalPathBase);
                resourceDirectory.Delete(true);
            }
            catch (Exception e) {
                Debug.LogWarning(e.StackTrace);
            }
        }
        #endregion
        /// <summary>
        /// Entry point for the whole login run; it returns at once once downloads have started. It
        /// sizes the overall loading counter at 10, shows the transition mask, and replaces any
        /// login coroutine still running. The completion callback takes one of three routes: editor
        /// auto-login, a tutorial scene chosen by nextTutorialMstId, or the life-time check before
        /// My Page.
        /// </summary>
        public override void OnTransitionSceneStart(string sceneName, bool isAdditive)
        {
            if (isStartDownload)
            {
                return;
            }
            //ロード画面はこれが最初
            EventMaskCanvas.Instance.SetTotalLoadingCount(10);
            // 読み込み開始=1
            EventMaskCanvas.Instance.TotalLoading(0);
            // enableでマスクは使う
            EventMaskCanvas.Instance.Show(MaskType.Transition,TipsMstModel.TipsType.Quest);

            if (loginCoroutine != null)
            {
                StopCoroutine(loginCoroutine);
            }

            loginCoroutine = StartCoroutine(this.StartLoginSequence(() =>
            {
                if (PlatformUtil.IsEditor() && isAutoLogin)
                {
                    isAutoLogin = false;
                    base.OnTransitionSceneStart(sceneName, true);
                    return;
                }

                if (userModel.IsTutorial())
                {
                    // Ids 1 and 2 lead to TutorialGacha, 3 to TutorialName, 4 to the resource
                    // download or character selection scene, 5 and 6 to the quest tutorial or My
                    // Page, 7 to QuestResult, and any other value to My Page.
                    switch (nextTutorialMstId)
                    {
                        case 1:
                            TransitionScene(AppDefine.SceneType.TutorialGacha);
                            break;
                        case 2:
                            TransitionScene(AppDefine.SceneType.TutorialGacha);
                            break;
                        case 3:
                            TransitionScene(AppDefine.SceneType.TutorialName);
                            break;
                        case 4:
                            var tutorialDownloadStatusData =
                                AriesSingleton<Kvs>.Instance.GetDataSync<TutorialDownloadStatusData>();
                            // A missing TutorialDownloadStatusData counts as not finished, so a
                            // user at id 4 with no stored status goes to TutorialResourceDownload.
                            if (tutorialDownloadStatusData == null ||
                                !tutorialDownloadStatusData.isDownloadFinished)
                            {
                                TransitionScene(AppDefine.SceneType.TutorialResourceDownload);
                            }
                            else
                            {
                                TransitionScene(AppDefine.SceneType.TutorialCharacterSelection);
                            }
                            break;
                        case 5:
                        case 6:
                            var tutorialQuestData = AriesSingleton<Kvs>.Instance.GetDataSync<TutorialQuestData>();
                            // The quest tutorial resumes only when a stage id other than 0 was
                            // stored; otherwise the user lands on My Page.
                            if (tutorialQuestData != null && tutorialQuestData.questStageMstId != 0)
                            {
                                var data = new QuestTutorialController.InitData()
                                {
                                    characterMstId = userModel.GvgCharacterMstId,
                                    questStageMstId = tutorialQuestData.questStageMstId,
                                };
                                // 遷移画面の読み込み先でLoadingが必要になるのはしゃーないんだともう
                                EventMaskCanvas.Instance.Hide(MaskType.Tips);
                                EventMaskCanvas.Instance.HideProcess();
                                EventMaskCanvas.Instance.HideGauge();
                                base.OnTransitionSceneStart<QuestTutorialController>((AppDefine.SceneType.QuestTutorialController.ToString()), data, null, TransitionTime);
                            }
                            else
                            {
                                TransitionScene(AppDefine.SceneType.Mypage);
                            }
                            break;
                        case 7:
                            TransitionScene(AppDefine.SceneType.QuestResult);
                            break;
                        default:
                            TransitionScene(AppDefine.SceneType.Mypage);
                            break;
                    }
                }
                else
                {
                    // versionClass is null on any platform but Android; a using statement with a
                    // null resource skips disposal, so this block is valid everywhere.
                    AndroidJavaClass versionClass = Application.platform == RuntimePlatform.Android ? new AndroidJavaClass("android.os.Build$VERSION") : null;
                    using (versionClass)
                    {
                        // On Android SDK levels below 19, low energy mode is saved and the FPS and
                        // resolution are applied for it. FPS is set again just below for every
                        // device.
                        if (versionClass != null && versionClass.GetStatic<int>("SDK_INT") < 19)
                        {
                            EnergyModeConfigValue energyModeConfigValue = new EnergyModeConfigValue();
                            energyModeConfigValue.currentEnergyMode = EnergyModeConfigValue.EnergyMode.Low;
                            EnergyModeConfigValue.SetEnergyModeConfigValue(energyModeConfigValue);

                            FPSConfig.Instance.SetFPS();
                            ResolutionManager.SetResolution();
                        }
                    }
                    FPSConfig.Instance.SetFPS();  // FPS切り替え
                    CheckLifeTime();
                }
            }));
        }

        /// <summary>
        /// Shows the life-time noise effect at most once per day. A stored date equal to
        /// DateTime.MinValue (never set) or from another day hides the masks, stops BGM, shows the
        /// effect and plays its SE; the effect's end then leads to SetLifeTime. Otherwise the user
        /// goes straight to My Page.
        /// </summary>
        private void CheckLifeTime()
        {
            var datetime = PlayerPrefUtil.GetLifeTimeDate();
            if (DateTime.Compare(DateTime.MinValue, datetime) == 0 || !DateUtil.IsToday(datetime))
            {
                EventMaskCanvas.Instance.HideAllMasks();
                EventMaskCanvas.Instance.HideProcess();
                EventMaskCanvas.Instance.HideGauge();

                SoundManager.Instance.StopBgmAll();
                loginMenuMainView.gameObject.SetActive(false);
                noiseTypographyParts.gameObject.SetActive(true);

                if (noiseTypographyBackgroundParts != null)
                {
                    noiseTypographyBackgroundParts.gameObject.SetActive(true);
                }

                soundSeConfig = DefaultContainer.Resolve<ICommonSeConfig>();
                SoundManager.Instance.Play(soundSeConfig.GetSoundPlayData(CommonSeType.SeLifeTime), false);
            }
            else
            {
                ToMyPage();
            }
        }

        /// <summary>
        /// Stores the current server time first, so that CheckLifeTime skips the effect for the
        /// rest of the day, then runs the view with the fetched life time and moves to My Page when
        /// it ends.
        /// </summary>
        private void SetLifeTime()
        {
            PlayerPrefUtil.SetLifeTimeDate(ServerTime.Now);
            StartCoroutine(lifeTimeView.SetUI(this.lifeTime, () => ToMyPage()));
            lifeTimeView.gameObject.SetActive(true);
        }

        private void ToMyPage()
        {
            TransitionScene(AppDefine.SceneType.Mypage);
        }

        /// <summary>
        /// Every scene change through here is additive and hides the tips mask, the process
        /// indicator and the gauge when it finishes.
        /// </summary>
        private void TransitionScene(AppDefine.SceneType sceneType)
        {
            var sceneTypeString = sceneType.ToString();
            var isAdditive = true;

            Action finisCeallback = () =>
            {
                EventMaskCanvas.Instance.Hide(MaskType.Tips);
                EventMaskCanvas.Instance.HideProcess();
                EventMaskCanvas.Instance.HideGauge();
            };
            base.OnTransitionSceneStart(sceneTypeString, isAdditive, finisCeallback);
        }

        #region マスターデータ

        /// <summary>
        /// variationでDBバージョンを利用して通信を行った対象のDBデータを取得できます.
        /// </summary>
        private void DownLoadTargetMasterData(MstApi.MstTable targetMst, Action callback)
        {

            var recordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.MstVersionSummary.MstVersionSummaryRecord>().Where(record => record.mstTableId == (int)targetMst).ToArray();

            MstVersionApi.CheckMstVersion(recordList, delegate (MstVersionRes res)
            {
                bool hasUpdate = false;

                foreach (var mstVersionSummaryRecord in res.mstVersionSummaryList)
                {
                    if (mstVersionSummaryRecord.mstTableId == (int)targetMst)
                    {
                        hasUpdate = true;
                        EventMaskCanvas.Instance.TotalLoading();
                    }
                }

                if (hasUpdate)
                {
                    MstApi.onFinishGetAllMst = () =>
                    {
                        Debug.Log("onFinishGetAllMst");

                        callback();
                    };
                    MstApi.GetMstList((int)targetMst);
                }
                else
                {
                    callback();
                }
            });
        }
        #endregion

        private void onConnectionError(AriesHttpException.Reason reason, string errorMessage)
        {
            Debug.LogErrorFormat("[ERROR] {0} {1}", reason, errorMessage);
            Debug.LogError("データを取得できませんでした、回線状況のよい所で云々 && Retry");
        }

        public void OnPrivatePolicyDocumentAgree()
        {
            OnShowPopup<WebViewPopupParts.InitData>(webViewPopupName, new WebViewPopupParts.InitData(privatePolicyUrl));
        }

        public void OnAnnounceButtonClick()
        {
            OnShowPopup<WebViewPopupParts.InitData>(webViewPopupName, new WebViewPopupParts.InitData(announceUrl));
        }

        public void OnLegalDocumentButtonClick()
        {
            OnShowPopup<WebViewPopupParts.InitData>(webViewPopupName, new WebViewPopupParts.InitData(legalDocumentUrl));
        }

        public void OnContactUsButtonClick()
        {
            // Opens the support page in the external browser, while the other document buttons use
            // the in-app web view popup.
            Application.OpenURL("https://support.example/service/");
        }

        public void OnContractDocumentButtonClick()
        {
            OnShowPopup<WebViewPopupParts.InitData>(webViewPopupName, new WebViewPopupParts.InitData(contractDocumentUrl));
        }

        /// <summary>
        /// Only a successful response sets the agreement flag and moves the next tutorial id to 2.
        /// A failed or unsuccessful response leaves StartLoginSequence waiting at the terms step.
        /// </summary>
        public void OnLegalDocumentAgree()
        {

            TutorialApi.AgreeLegalDocument((TutorialApi.AgreeLegalDocumentRes res) =>
            {
                if (res.success)
                {
                    isAgreeLegalDocument = true;
                    nextTutorialMstId = 2;
                }
            }, null);
        }

        /// <summary>
        /// Removes the saved UUID and resets payment authorization, then runs the login sequence
        /// without downloads and with an empty success callback, so no scene change follows.
        /// </summary>
        public void OnResetAccount()
        {
            PlayerPrefs.DeleteKey("debug_uuid");
            QuaviNex.Payment.resetAuthorization();

            StartCoroutine(this.StartLoginSequence(()=>
            {
            },false));
        }

        public void OnCacheClearButtonClick()
        {
            OnShowPopup<CacheClearPopupView.InitData>(cacheClearPopupName, null);
        }

        /// <summary>
        /// Clears the cache first, then lets the popup switch to its after-clear state.
        /// </summary>
        public void OnCacheClearConfirmButtonClick(CacheClearPopupView popupView)
        {
            OnClearCache();
            popupView.UpdatePopupAfterClearCache();
        }

        public void OnReturnToTopButtonClick(CacheClearPopupView popupView)
        {
            OnHidePopup(popupView, () =>
            {
                OnTransitionSceneStart(AppDefine.SceneType.Login, true);
            });
        }

        /// <summary>
        /// Removes every PlayerPrefs key (including the saved UUID, password and review check
        /// flags), every local DB file and the engine's asset cache.
        /// </summary>
        private void OnClearCache()
        {
            PlayerPrefs.DeleteAll();
            AriesSingleton<Rdb>.Instance.DeleteAllLocalDBFile();
            Caching.CleanCache();
        }

        // 端末が違っていた場合に、移行引退するかどうかの確認
        public void OnDifferentPlatformWarningButtonClick(PopupView view)
        {
            OnHidePopup(view, () =>
            {
                OnShowPopup<TransferInputPopupParts.InitialData>(TransferInputPopupName, null);
            });
        }

        /// <summary>
        /// Migration starts only when the popup's field check passes; the scene mask blocks input
        /// and the popup is kept for OnMigrationSuccess.
        /// </summary>
        public void OnIdPasswordConfirmClick(TransferInputPopupParts view)
        {
            var id = string.Empty;
            var password = string.Empty;
            var result = view.CheckInputFields(ref id, ref password);
            if (result == true)
            {
                EventMaskCanvas.Instance.Show(MaskType.Scene,TipsMstModel.TipsType.Quest);
                transfertResultView = view;
                ExecuteMigration(id, password);
            }
        }

        /// <summary>
        /// Passes this controller as the handler, so the confirmation, failure, maintenance and
        /// success callbacks below are all driven by the sequence.
        /// </summary>
        private void ExecuteMigration(string id, string password)
        {
            var migration = new GameLibMigrationSequence(id, password, this);
            migration.Execute((int)Define.GameLibMigrationSequenceType.Confirm);
        }

        /// <summary>
        /// Logs the balance and confirms at once, with no prompt to the user.
        /// </summary>
        public void OnConfirmRequired(MigrationCodeVerifyResult result, Action confirmed)
        {
            Debug.Log("OnConfirmRequired balance: " + result.balance.getTotal());
            confirmed();
        }

        public void OnVerifyFailure(int errorCode, string errorDescription)
        {
            Debug.Log("OnVerifyFailure failed: code = " + errorCode + ", desc = " + errorDescription);
            OnMigrationFailure(errorCode, errorDescription);
        }

        /// <summary>
        /// Treated as a migration failure with code 0 and an empty description, so the user sees
        /// the same failure popup.
        /// </summary>
        public void OnGameLibServerMaintenance()
        {
            //エラーポップアップ
            OnMigrationFailure(0, string.Empty);
            Debug.Log("OnGameLibServerMaintenance gamelibのpaymentサーバーがメンテ中");
        }

        public void OnMigrationFailure(int errorCode, string errorDescription)
        {
            var data = new GeneralPopupView.InitData(transfertFailureStr);                
            OnShowPopup(TransferResultPopupName, data);
            EventMaskCanvas.Instance.Hide(MaskType.Scene);
            Debug.Log("OnMigrationFailure failed: code = " + errorCode + ", desc = " + errorDescription);
        }

        /// <summary>
        /// Clears all local data and local notifications before showing the success popup, whose OK
        /// action sends the user back to the Login scene.
        /// </summary>
        public void OnMigrationSuccess()
        {
            OnClearCache();
            RenvaNix.Core.Common.SingletonMonoBehaviour<LocalPushManager>.Instance.RemoveAllLocalNotifications();

            OnHidePopup(transfertResultView, () =>
            {
                var data = new GeneralPopupView.InitData(transfertSuccesStr);
                data.okAct = () =>
                {
                    OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                };                
                OnShowPopup(TransferResultPopupName, data);
                EventMaskCanvas.Instance.Hide(MaskType.Scene);
            });
            Debug.Log("migration completed successfully");
        }

        /// <summary>
        /// Decides once per major and minor version whether to use the review server. A stored
        /// PlayerPrefs flag skips the check. A version file that does not mark a review build sets
        /// the flag. A review build compares the app version with the store's: for example, app
        /// 1.2.0 against store 1.2.0 sets the flag, while app 1.2.0 against store 1.1.9 switches to
        /// the review environment. Network errors and unparsable versions just finish without
        /// setting the flag, so the check runs again next launch.
        /// </summary>
        private void CheckAppVersion(System.Action onFinish)
        {
            System.Version appVersion = new System.Version(Application.version);
            if (PlayerPrefs.HasKey(getCheckProdVersionKey(appVersion)))
            {
                onFinish();
                return;
            }

            Connection connection = Aries.Http.GetConnection.Create(getVersionURL(appVersion), null);
            System.Action<WWW> onResponse = delegate (WWW www)
            {
                try
                {
                    if (!isReviewVersion(www.text))
                    {
                        PlayerPrefs.SetInt(getCheckProdVersionKey(appVersion), 1);
                        onFinish();
                        return;
                    }

                    System.Action<string> callback = delegate (string result)
                    {
                        try
                        {
                            System.Version version = new System.Version(result);
                            if (appVersion.CompareTo(version) <= 0)
                            {
                                PlayerPrefs.SetInt(getCheckProdVersionKey(appVersion), 1);
                                onFinish();
                                return;
                            }
                            UpdateEnvironmentDefine();
                        }
                        catch (System.ArgumentException e)
                        {
                            Debug.LogWarning(e.ToString());
                        }
                        onFinish();
                    };
                    FetchStoreVersion(callback);
                }
                catch (System.ArgumentException e)
                {
                    Debug.LogWarning(e.ToString());
                    onFinish();
                }
            };
            System.Action<AriesHttpException> onError = delegate (AriesHttpException error)
            {
                Debug.LogWarning(error.Message);
                onFinish();
            };
            connection.SetEventHandlers(onResponse, onError, null, null).Start();
        }

        private void UpdateEnvironmentDefine()
        {
            EnvironmentDefine.Bind(new EnvironmentDefineReview());
            AppConfig.UpdateGameServerDomain();
            AppUrl.UpdateGameServerDomain();
            Debug.Log("########## 審査用バージョンのため、レビューサーバーへ接続します");
        }

        /// <summary>
        /// Uses "ios" on iPhone and "android" on every other platform, with Major and Minor joined
        /// without a separator; version 1.12 gives "version/android/version_112.json" under the
        /// configured base.
        /// </summary>
        private string getVersionURL(System.Version version)
        {
            string platformDir = Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android";
            return string.Format("{0}version/{1}/version_{2}.json", EnvironmentDefine.Instance.GetVersionUrl(), platformDir, (version.Major.ToString() + version.Minor.ToString()));
        }

        /// <summary>
        /// Uses the same joined Major and Minor digits as the version URL; version 1.12 gives
        /// "prod_version_112".
        /// </summary>
        private string getCheckProdVersionKey(System.Version version)
        {
            return string.Format("prod_version_{0}", (version.Major.ToString() + version.Minor.ToString()));
        }

        /// <summary>
        /// Asks the App Store lookup service for the app's listing. No results or a request error
        /// both give an empty string; otherwise the first result's version is returned trimmed.
        /// </summary>
        private void FetchStoreVersion(System.Action<string> onFinish)
        {
            Connection connection = Aries.Http.GetConnection.Create("https://itunes.apple.com/lookup?country=JP&id=YOUR_APP_STORE_ID", null);
            System.Action<WWW> onResponse = delegate (WWW www)
            {
                LookUpResponse response = JsonUtility.FromJson<LookUpResponse>(www.text);
                if (response.resultCount == 0)
                {
                    onFinish(string.Empty);
                    return;
                }

                onFinish(response.results[0].version.Trim());
            };
            System.Action<AriesHttpException> onError = delegate (AriesHttpException error)
            {
                Debug.Log(error.Message);
                onFinish(string.Empty);
            };
            connection.SetEventHandlers(onResponse, onError, null, null).Start();
        }

        /// <summary>
        /// True only when the record parses, its version equals the app version exactly, and server
        /// time lies within the review window, both ends included. Any parse failure of a version
        /// or a date returns false.
        /// </summary>
        private bool isReviewVersion(string json)
        {
            AppVersionRecord record = JsonUtility.FromJson<AppVersionRecord>(json);
            if (record == null)
            {
                return false;
            }

            try
            {
                System.Version nativeVersion = new System.Version(Application.version);
                System.Version reviewVersion = new System.Version(record.version);
                if (nativeVersion.CompareTo(reviewVersion) != 0)
                {
                    return false;
                }

                System.DateTime reviewStart = System.DateTime.Parse(record.reviewValidDateFrom);
                System.DateTime reviewEnd = System.DateTime.Parse(record.reviewValidDateTo);
                if (ServerTime.Now < reviewStart || ServerTime.Now > reviewEnd)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }

            return true;
        }


    }
}
