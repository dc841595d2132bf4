/*
 * Registers the game's configuration objects in DefaultContainer and wires up the HTTP API layer.
 * The static constructor binds the environment and a long list of interface-to-implementation
 * pairs, then calls initTelvonexAPI. The empty Initialize method is marked to run before the first
 * scene loads, and calling it is what makes that static constructor run at startup.
 * InitLoginAppConfig later rebinds the login, connection, host and API settings from the game
 * server domain, starts social sign-in, restores camera zoom settings and rebuilds the API
 * factories, while UpdateGameServerDomain rebinds host and endpoint settings without touching the
 * factories. The header helpers act on whatever ITelvonexAPIFactory the container resolves at the
 * time of the call.
 */
namespace Alice.Config
{
    using System;
    using Alice.Config.Battle;
    using Alice.Controller.Common;
    using Alice.Data.OptionSetting;
    using Alice.Manager.Common;
    using Alice.View.Chat;
    using Alice.View.Common;
    using Aries.Common;
    using Aries.DebugUtilities;
    using Aries.FileManager;
    using Aries.GameLib;
    using Aries.GameLib.Login;
    using Aries.Http;
    using Aries.Http.Util;
    using Aries.Reflector;
    using Aries.SQLite;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using RenvaNix.Config;
    using RenvaNix.Core.Local;

    /// <summary>
    /// 全般的な設定.
    /// </summary>
    public class AppConfig
    {
        /// <summary>雀荘からルームを抜けられた場合のエラーコード.</summary>
        public const int NotRoomMemberCode = 1004;

        /// <summary>強制アップデート.</summary>
        public const int ForceUpdateCode = 2000;

        /// <summary>緊急メンテ.</summary>
        public const int UrgentMaintenanceCode = 2001;

        /// <summary>通常メンテ.</summary>
        public const int NormalMaintenanceCode = 2002;

        /// <summary>強制アップデートマスタ.</summary>
        public const int ForceUpdateMst = 2003;

        /// <summary>その他メンテ.</summary>
        public const int OtherMaintenancecode = 2004;

        /// <summary>BAN.</summary>
        public const int BanCode = 41001;

        /// <summary>リソースマスタAPIリクエストで使用するヘッダのキー.</summary>
        public const string ApiRequestHeaderKeyForResuorceMst = "X-RESOURCE-MST-VERSION";

        public static bool ts = false;

        /// <summary>カード修正機能.</summary>
        public static bool fixCard = true;

        public static bool fixCardQuest = false;

        public static bool careAllUseCardError = false;

        public static int refreshCardOnIdle = -1;

        private static Action<bool> dhc;

        /// <summary>
        /// Initializes static members of the <see cref="AppConfig"/> class.
        /// </summary>
        static AppConfig()
        {
            // Bound before anything else in the static constructor; EnvironmentDefine is later
            // asked for the game server domain by InitLoginAppConfig and UpdateGameServerDomain.
            EnvironmentDefine.Bind(new EnvironmentDefineDevelopment());

            //// Bind -----------------------------------

            // [リフレクター]コードとクラスの紐付け設定
            DefaultContainer.Bind<IReflectorConfig>(
                new Alice.Config.Chat.AliceReflectorConfig());

            // IConnectionConfig and IMsgPackConfig are bound here and bound again further down
            // with their Default implementations, and IMsgPackConfig once more inside
            // initTelvonexAPI, so moving these calls changes which instance is registered last.
            DefaultContainer.Bind<IConnectionConfig>(new ConnectionConfig());
            DefaultContainer.Bind<IMsgPackConfig>(new MsgPackConfig());

            // [ログイン]
            DefaultContainer.Bind<Aries.GameLib.Login.GameLibLoginDefaultConfig>(new LoginConfig());

            // [ファイル]
            DefaultContainer.Bind<IFileManagerConfig>(new FileManagerConfig());

            // [リソース]
            DefaultContainer.Bind<IAppResourceConfig>(new AppResourceConfig());

            DefaultContainer.Bind<ISQLiteConfig>(new SQLiteConfigDefault());

            // [ギルド]
            DefaultContainer.Bind<Alice.Config.Guild.IGuildConfig>(new Alice.Config.Guild.GuildDefaultConfig());

            // [キャラクター]
            DefaultContainer.Bind<Alice.Config.Common.ICharacterSoundConfig>(
                new GvgBattleSoundDefaultConfig());

            DefaultContainer.Bind<IResourceFileConfig>(new ResourceFileDefaultConfig());
            DefaultContainer.Bind<ISoundFileConfig>(new SoundFileDefaultConfig());

            // [オブジェクト共通設定]
            DefaultContainer.Bind<IObjectTypeConfig>(new ObjectTypeConfig());

            // [共通SE]
            DefaultContainer.Bind<ICommonSeConfig>(new Alice.Config.Common.CommonSeDefaultConfig());

            // [共通BGM]
            DefaultContainer.Bind<ICommonBgmConfig>(new CommonBgmConfig());

            // [サウンドカテゴリー]
            DefaultContainer.Bind<ISoundCategoryConfig>(new SoundCategoryConfig());

            // [クエストバトル]
            DefaultContainer.Bind<Alice.Config.QuestBattle.IQuestBattleConfig>(new Alice.Config.QuestBattle.QuestBattleDefaultConfig());
            DefaultContainer.Bind<Alice.Config.Clean.ICleanSoundConfig>(new Alice.Config.Clean.CleanSoundDefaultConfig());
            DefaultContainer.Bind<Alice.Config.QuestBattle.IQuestBattleSoundConfig>(new Alice.Config.QuestBattle.QuestBattleSoundDefaultConfig());

            DefaultContainer.Bind<Alice.Config.QuestOutBattle.IQuestOutBattleSoundConfig>(new Alice.Config.QuestOutBattle.QuestOutBattleSoundDefaultConfig());

            DefaultContainer.Bind<Aries.Chat.IChatConfig>(
                new Alice.Config.Chat.AliceChatConfig());

            DefaultContainer.Bind<IConnectionConfig>(new ConnectionDefaultConfig());

            DefaultContainer.Bind<IMsgPackConfig>(new MsgPackDefaultConfig());

            DefaultContainer.Bind<IAssetBundleConfig>(new Alice.Config.Common.AssetBundleDefaultConfig());
            DefaultContainer.Bind<Aries.Akamai.ISTTokenConfig>(new CdnConfig());

            // HTTP API基盤
            initTelvonexAPI();
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        public static void Initialize()
        {
        }

        /// <summary>
        /// アプリ[ログイン]の内容を初期化する.
        /// タイトル画面を表示するための必要最小限な設定を行う.
        /// </summary>
        public static void InitLoginAppConfig()
        {
            // Login, connection and host bindings come before initTelvonexAPI at the end, which
            // builds a new API factory and binds it over the one registered in this method.
            DefaultContainer.Bind<IGameLibLoginConfig>(new LoginConfig());
            DefaultContainer.Bind<IConnectionConfig>(new ConnectionDefaultConfig());

            HostSelectorConfigDefault hsc = new HostSelectorConfigDefault(EnvironmentDefine.GetGameServerDomain());
            DefaultContainer.Bind<IHostSelectorConfig>(hsc);
            DefaultContainer.Bind<ITelvonexConfig>(new VenusTelvonexConfig("https://" + hsc.Domain));

            // TelvonexAPI関連
            DefaultContainer.Bind<ITelvonexAPIFactory>(new TelvonexMsgPackAPIFactory());
            DefaultContainer.Bind<IDaldatraIdConfig>(new DaldatraIdDefaultConfig());
            DefaultContainer.Bind<Aries.Crypto.ICryptoConfig>(new LoginCryptoConfig());
            // Bound here and again as the first step of the initTelvonexAPI call at the end of
            // this method.
            DefaultContainer.Bind<IMsgPackConfig>(new MsgPackConfig());

            // The social config is bound before AriesSocial.Create and Authenticate run.
            DefaultContainer.Bind<Aries.Social.IAriesSocialConfig>(new Aries.Social.AriesSocialDefaultConfig());
            Aries.Social.AriesSocial.Create();
            var userGameProgressModel = Aries.Common.AriesSingleton<Alice.Model.User.UserGameProgressModelRepository>.Instance.Get();

            // IsFirstBoot is read without a null check, so the repository's Get must return a
            // model here.
            bool isFirstBoot = userGameProgressModel.IsFirstBoot;

            // Sign-in runs on first boot or when the stored GPGSAutoLogin flag is 1; Unity's
            // GetInt returns 0 for a missing key. Example: a second launch after a failed first
            // attempt finds no flag, reads 0, and makes no Authenticate call.
            if (isFirstBoot || PlayerPrefs.GetInt("GPGSAutoLogin") == 1)
            {
                Aries.Social.AriesSocial.Authenticate(
                    succeeded =>
                    {
                        if (succeeded)
                        {
                            // Written only inside the success branch, so the stored value becomes
                            // 1; a failed attempt leaves whatever was stored before.
                            PlayerPrefs.SetInt("GPGSAutoLogin", (succeeded) ? 1 : 0);
                        }
                    });
            }

            // Camera zoom choices are copied from stored values into BattleConfig on every call of
            // this method.
            BattleConfig.QuestCameraZoom = StoredValueBase.GetValue<QuestCameraZoomConfigValue>().isZoom;

            BattleConfig.GvgCameraZoom = StoredValueBase.GetValue<GvgCameraZoomConfigValue>().isZoom;

            initTelvonexAPI();
        }

        /// <summary>
        /// Builds two API factories that share one set of finish, error and cancel handlers, and
        /// binds both. Each call creates new factories, a new event manager and a new server time
        /// updater.
        /// </summary>
        private static void initTelvonexAPI()
        {
            DefaultContainer.Bind<IMsgPackConfig>(new MsgPackConfig());
            TelvonexMsgPackAPIFactory factory = new TelvonexMsgPackAPIFactory();
            // Logical errors, errors and cancels from APIs made by either factory go to this one
            // event manager, which is given TemporalAppErrorHandler as its listener and the shared
            // TelvonexAPIErrorQueue instance as its queue.
            VenusAPIEventManager eventManager = new VenusAPIEventManager();
            eventManager.EventListener = new TemporalAppErrorHandler();
            eventManager.ErrorQueue = TelvonexAPIErrorQueue.Instance;

            Aries.Http.Util.ServerTimeUpdator stu = new Aries.Http.Util.ServerTimeUpdator();
            // Every finished call is passed to the server time updater first; OnSuccessApi runs
            // only when FirstResError is null.
            factory.DefaultFinishHandler = (api) =>
            {
                stu.Handle(api);
                if (api.FirstResError == null)
                {
                    //// 異常終了とマーキングしないAPIならSuccess判定
                    OnSuccessApi(api);
                }
            };
            factory.DefaultLogicalErrorHandler = eventManager.LogicalErrorHandler;
            factory.DefaultErrorHandler = eventManager.ErrorHandler;
            factory.DefaultCancelHandler = eventManager.CancelHandler;
            // Only this factory gets a signing handler; the resource list factory below is given
            // null instead.
            factory.DefaultSignHandler = APISigning.Sign;
            DefaultContainer.Bind<ITelvonexAPIFactory>(factory);

            AGABResListAPIFactory resFactory = new AGABResListAPIFactory();
            // The copied values are the same delegate instances, so both factories share the event
            // manager and the server time updater created above.
            resFactory.DefaultFinishHandler = factory.DefaultFinishHandler;
            resFactory.DefaultLogicalErrorHandler = factory.DefaultLogicalErrorHandler;
            resFactory.DefaultErrorHandler = factory.DefaultErrorHandler;
            resFactory.DefaultCancelHandler = factory.DefaultCancelHandler;
            resFactory.DefaultSignHandler = null;
            // Bound under its concrete type, so it is resolved as AGABResListAPIFactory and not
            // through ITelvonexAPIFactory.
            DefaultContainer.Bind<AGABResListAPIFactory>(resFactory);
        }

        /// <summary>
        /// APIリクエスト成功時に行う処理.
        /// </summary>
        private static void OnSuccessApi(ITelvonexAPI api)
        {
            // Any successful API call hides the Retry mask, whichever scene is active.
            EventMaskCanvas.Instance.Hide(Alice.View.Common.MaskType.Retry);

            // BaseController.Instance must exist when a call succeeds, since its GameObject's
            // scene is read directly.
            GameObject gameObject = BaseController.Instance.gameObject;
            // The scene name is compared with the enum member's name, so this matches only a scene
            // named exactly Login. The loading mask and gauge also appear only after a UUID is
            // set, and never for the maintenance check request.
            if (gameObject.scene.name == AppDefine.SceneType.Login.ToString()
                && !string.IsNullOrEmpty(TelvonexUserInfo.UUID)
                && api.Url != "/api/maintenance/get_maintenance")
            {
                EventMaskCanvas.Instance.ShowProcess();
                EventMaskCanvas.Instance.ShowGauge(Alice.View.Tips.LoadingImageType.normal);
            }
        }

        /// <summary>
        /// 全てのAPIリクエスト方法にヘッダを追加する.
        /// </summary>
        /// <param name="key">key.</param>
        /// <param name="value">value.</param>
        public static void AddApiRequestHeader(string key, string value)
        {
            // If the bound factory is not a TelvonexMsgPackAPIFactory, the "as" cast yields null
            // and the next line throws. A later initTelvonexAPI creates a new factory that does not
            // carry headers added to the old one.
            TelvonexMsgPackAPIFactory factory = DefaultContainer.Resolve<ITelvonexAPIFactory>() as TelvonexMsgPackAPIFactory;
            factory.RequestHeader[key] = value;
        }

        /// <summary>
        /// 全てのAPIリクエスト方法に追加されているヘッダを削除する.
        /// キーが存在しなかった場合は何もしない.
        /// </summary>
        /// <param name="key">key.</param>
        public static void RemoveApiRequestHeader(string key)
        {
            // This method has the same precondition as AddApiRequestHeader: the bound factory must
            // be a TelvonexMsgPackAPIFactory.
            TelvonexMsgPackAPIFactory factory = DefaultContainer.Resolve<ITelvonexAPIFactory>() as TelvonexMsgPackAPIFactory;
            factory.RequestHeader.Remove(key);
        }

        /// <summary>
        /// Updates the game server domain.
        /// </summary>
        public static void UpdateGameServerDomain()
        {
            // Both login config bindings are renewed with separate LoginConfig instances, one
            // under the GameLib default type and one under the interface at the end of this
            // method.
            DefaultContainer.Bind<Aries.GameLib.Login.GameLibLoginDefaultConfig>(new LoginConfig());

            HostSelectorConfigDefault hsc = new HostSelectorConfigDefault(EnvironmentDefine.GetGameServerDomain());
            // ResetHost is called on the new selector before it is bound, which InitLoginAppConfig
            // does not do.
            hsc.ResetHost();
            DefaultContainer.Bind<IHostSelectorConfig>(hsc);
            // Unlike InitLoginAppConfig, this method binds TelvonexDefaultConfig rather than
            // VenusTelvonexConfig, and it leaves the API factory and its extra headers unchanged.
            DefaultContainer.Bind<ITelvonexConfig>(new TelvonexDefaultConfig("https://" + hsc.Domain));

            DefaultContainer.Bind<Aries.GameLib.Login.IGameLibLoginConfig>(new LoginConfig());
            // The asset bundle config is rebound with a fresh instance after the domain change.
            DefaultContainer.Bind<IAssetBundleConfig>(new Alice.Config.Common.AssetBundleDefaultConfig());
        }
    }
}
