/*
 * Gathers app-wide constants, the layer, chat-off-scene and scene enumerations, and a few values
 * read lazily from the native plugin and Unity's SystemInfo. The static constructor sets IsBeta
 * once from the bundle identifier. AppBundleVersion caches the native version name. GetUserAgent
 * reads that property and then caches its own string after the first call, so both stay fixed for
 * the rest of the process once computed. IsRequiredLoginInEditor matches the active Unity scene's
 * name against SceneType member names, so those names double as scene names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aries.FileManager;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.SceneManagement;
using Aries.NativeInterfaces;
using BestHTTP;
using Aries.Http;
using Alice.Config;
using UnityEngine.Networking;
using Alice.Model.Config;
using Alice.Controller;
using Aries.Common;
using Alice.Model.Login;

namespace Alice.Config
{
    /// <summary>
    /// 定義情報
    /// </summary>
    public static class AppDefine
    {
        /// <summary>
        /// 対象FPS
        /// </summary>
        public const int TargetFps = 30;
        /// <summary>
        /// デバッグアイコンファイルのプレフィックス。
        /// </summary>
        public const string DebugIconDirPath = "Image/Alice/Card/";

        /// <summary>
        /// 表示レイヤータイプ.
        /// </summary>
        public enum LayerType
        {
            /// <summary>背景 UI</summary>
            BackUI,
            /// <summary>背景 Sprite</summary>
            BackSprite,
            /// <summary>前景 Sprite</summary>
            FrontSprite,
            /// <summary>優先最前面 Sprite</summary>
            UpperFrontSprite,
            /// <summary>メイン UI</summary>
            MainUI,
            /// <summary>ヘッダー UI</summary>
            HeaderUI,
            /// <summary>フッター UI</summary>
            FooterUI,
            /// <summary>ポップアップ UI</summary>
            PopupUI,
            /// <summary>カットイン Sprite</summary>
            CutinSprite,
            /// トランジションUI
            TransitionUI,
            /// <summary>システム UI</summary>
            SystemUI
        }

        /// <summary>
        /// チャットオフシーンタイプ.チャットオフシーンタイプ.
        /// </summary>
        public enum ChatOffSceneType
        {
            /// <summary>コモンシーン</summary>
            Login,
            /// <summary>GVG戦闘シーン</summary>
            BattleGvG,
            /// <summary>GVG戦闘シーン（GVGバトル演出用）　</summary>
            GvgBattlePlay,
            /// <summary>GVG戦闘シーン（GVGバトルUI）　</summary>
            GvgBattleUI,
            /// <summary>GVG戦闘シーン（ＧＶＧバトルコントローラー）　</summary>
            GvgBattleController,
            /// <summary>クエスト戦闘シーン</summary>
            QuestBattlePlay,
            /// <summary>クエスト戦闘シーン（クエストバトルUI）</summary>
            QuestBattleUI,
            /// <summary>クエスト戦闘シーン（クエストバトルコントローラー）</summary>
            QuestBattleController,
        }
        /// <summary>
        /// シーン種別.
        /// </summary>
        public enum SceneType
        {
            /// <summary>
            /// None is the first member, so it is default(SceneType) with value 0. Member names
            /// matter as well as values: IsRequiredLoginInEditor and the error handler compare
            /// SceneType.ToString() with the active Unity scene name, so renaming a member breaks
            /// that match. Inserting a member also shifts the numeric value of every member after
            /// it.
            /// </summary>
            None
            /// <summary>！新機能BBSタイムライン</summary>
            ,BbsThreadList
            /// <summary>！新機能BBSスレ作成</summary>
            ,BbsNewThread
            /// <summary>！新機能BBSスレ検索</summary>
            ,BbsSearchThread
            /// <summary>！新機能BBSスレ詳細</summary>
            ,BbsReplyList
            /// <summary>カード詳細</summary>
            ,CardDetail
            /// <summary>カード強化・強化選択</summary>
            ,CardBaseSelection
            /// <summary>カード強化・素材選択</summary>
            ,CardMaterialSelection
            /// <summary>カード強化・カード間マージ</summary>
            ,CardMerge
            /// <summary>カード管理</summary>
            ,CardSelection
            /// <summary>キャラクター詳細</summary>
            ,CharacterDetail
            /// <summary>キャラクター強化メニュー</summary>
            ,CharacterMenu
            /// <summary>掃除戦闘シーン（掃除管理用）</summary>
            ,CleanController
            /// <summary>掃除戦闘シーン（掃除戦闘演出用）　</summary>
            ,CleanPlay
            /// <summary>掃除戦闘シーン（掃除UI用）　</summary>
            ,CleanUi
            /// <summary>コレクション</summary>
            ,Collection
            /// <summary>共通シーン</summary>
            ,Common
            /// <summary>デッキ・ジョブ選択（デッキ組み替え用）</summary>
            ,DeckJobSelection
            /// <summary>デッキ管理トップ</summary>
            ,DeckTop
            /// <summary>変更内容確認</summary>
            ,DeckSetConfirm
            /// <summary>編成詳細（デッキ詳細/PT情報）</summary>
            ,DeckDetail
            /// <summary>進化</summary>
            ,Evolution
            /// <summary>フレンド申請</summary>
            ,FriendAdd
            /// <summary>フレンド一覧</summary>
            ,FriendList
            /// <summary>フレンド検索</summary>
            ,FriendSearchResult
            /// <summary>フレンドTOP</summary>
            ,FriendTop
            /// <summary>ガチャ演出</summary>
            ,GachaAnimation
            /// <summary>ギルド設定</summary>
            ,GuildConfiguration
            /// <summary>ギルドメンバー一覧</summary>
            ,GuildMemberList
            /// <summary>ギルドランキング</summary>
            ,GuildRanking
            /// <summary>ギルド検索</summary>
            ,GuildSearch
            /// <summary>ギルドTOP</summary>
            ,GuildTop
            /// <summary>チュートリアル動画</summary>
            ,GuildTutorialMovie
            /// <summary>GVG戦闘シーン（GVGバトル演出用）</summary>
            ,GvgBattlePlay
            /// <summary>GVG戦闘シーン（GVGバトルUI）</summary>
            ,GvgBattleUI
            /// <summary>GVG戦闘シーン（ＧＶＧバトルコントローラー）</summary>
            ,GvgBattleController
            /// <summary>ギルドＧＶＧＴＯＰ</summary>
            ,GvgTop
            /// <summary>GVGリザルト</summary>
            ,GvgResult
            /// <summary>ギルドＧＶＧ報酬一覧</summary>
            ,GvgRewardList
            /// <summary>遊び方</summary>
            ,Help
            /// <summary>次期マスター</summary>
            ,HelpSub
            /// <summary>所持品一覧</summary>
            ,ItemList
            /// <summary>アイテムショップTOP</summary>
            ,ItemShopTop
            /// <summary>ショップメイン</summary>
            ,ItemShopMain
            /// <summary>クリスタル購入画面</summary>
            ,ItemShopCrystal
            /// <summary>購入履歴</summary>
            ,ItemShopCrystalHistory
            /// <summary>参加案内</summary>
            ,JoinInformation
            /// <summary>ジョブ強化・ジョブ選択</summary>
            ,JobSelection
            /// <summary>ジョブ強化・ジョブマージ</summary>
            ,JobMerge
            /// <summary>ジョブ強化・ジョブ限界突破</summary>
            ,JobLimitBreakSelection
            /// <summary>ジョブ解放</summary>
            ,LimitBreak
            /// <summary>ログイン</summary>
            ,Login
            /// <summary>メインメニュー</summary>
            ,MainMenu
            ,MedalTradeMain
            ,MedalTradeTop
            /// <summary>ヘルプ設定</summary>
            ,Mypage
            /// <summary>カード強化・カード間選択</summary>
            ,MergeMenu
            /// <summary>ギルド非所属</summary>
            ,NotAffiliationGuild
            /// <summary>オプション設定</summary>
            ,Option
            /// <summary>第一部：詩</summary>
            ,Poem
            /// <summary>受取BOX</summary>
            ,PresentBox
            /// <summary>受取履歴のイベント後限定終了後でも、空で生きていいのかに対応するために追加</summary>
            ,PresentHistory
            /// <summary>プロフィールTOP</summary>
            ,ProfileTop
            /// <summary>クエスト大エリア選択</summary>
            ,QuestAreaMenu
            /// <summary>イベントクエスト選択</summary>
            ,QuestEventTop
            /// <summary>フレンド選択</summary>
            ,QuestFriendSelect
            /// <summary>読み物選択</summary>
            ,QuestLibraryMenu
            /// <summary>クエストトップ</summary>
            ,QuestMenu
            /// <summary>クエスト戦闘シーン（クエスト画面）</summary>
            ,QuestBattlePlay
            /// <summary>クエスト戦闘シーン（クエストバトルUI）</summary>
            ,QuestBattleUI
            /// <summary>クエスト戦闘シーン（クエストバトルコントローラー）	</summary>
            ,QuestBattleController
            /// <summary>クエストリザルト</summary>
            ,QuestResult
            /// <summary>出撃確認</summary>
            ,QuestSetUnitInfo
            /// <summary>クエスト小エリア選択</summary>
            ,QuestStageMenu
            /// <summary>クエストチュートリアルコントローラー</summary>
            ,QuestTutorialController
            /// <summary>待機キャラ設定</summary>
            ,QuestUnitStandBy
            /// <summary>出撃キャラ設定</summary>
            ,QuestUnitTop
            /// <summary>アイテムショップ</summary>
            ,Sale
            /// <summary>第一部：散文</summary>
            ,Scenario
            /// <summary>EXスキル効果説明</summary>
            ,TacticsDescription
            /// <summary>豆知識</summary>
            ,Tips
            /// <summary>引き継ぎ設定</summary>
            ,TransferSetting
            /// <summary>チュートリアルガチャ</summary>
            ,TutorialGacha
            /// <summary>チュートリアル表示名設定</summary>
            ,TutorialName
            /// <summary>次期マスター</summary>
            ,TutorialMovie
            /// <summary>次期マスター</summary>
            ,TutorialResourceDownload
            /// <summary>初期育成キャラ選択／次期マスター</summary>
            ,TutorialCharacterSelection
            /// <summary>GVG動画一覧</summary>
            ,GvgHistory
            /// <summary>ミッショントップ</summary>
            ,MissionTop
            /// <summary>さらに詳しく見る画面</summary>
            ,ItemShopExpand
            /// <summary>定型チャットメッセージ</summary>
            ,ChatFixedMessage 
            /// ギルドボックストップ
            ,GuildBoxGachaTop
            /// 報酬一覧
            ,RewardItemList
            /// ギルドボックスOP
            ,GuildBoxGachaOP
            /// 報酬一覧
            ,GachaCountRewardList
            /// 博物館_トップメニュー
            ,MuseumTop
            /// 博物館_読み物選択
            ,MuseumLibraryMenu
            ///博物館_メインストーリー
            ,MuseumMainStory
            /// ギルドのタイトル履歴
            ,GuildTitleHistory
            /// ギルドのタイトル
            ,GuildTitleSelect
            // ** pt_Season ** 2023 春 --- カテゴリ移動：ギルドタイトル -> 個人のタイトル
            ,UserTitleSelect

            ///次期マスター（GVGイベントシーン）
            ,GvgEventMainBattleList
            ///次期マスター（GVGイベントシーン）
            ,GvgEventRanking
            ///次期マスター（GVGイベントシーン）
            ,GvgEventReward
            ///次期マスター（GVGイベントシーン）
            ,GvgEventTop
            ///次期マスター（GVGイベントシーン）
            ,GvgEventTitle
            // AGショップ
            ,AGShop
        }

        /// <summary>
        /// デバッグビルドかどうか。
        /// </summary>
        public static bool IsDebugBuild
        {
            // Always false, so any branch gated on IsDebugBuild never runs.
            get { return false; }
        }

        /// <summary>
        /// Cache for AppBundleVersion; null or empty means the native lookup has not yet produced a
        /// value.
        /// </summary>
        private static string appBundleVersion = null;
        public static string AppBundleVersion
        {
            get
            {
                // Both null and empty trigger the native call, so an empty result from the plugin
                // is queried again on every access instead of being cached.
                if (appBundleVersion == null || appBundleVersion == string.Empty)
                {
                    appBundleVersion = NativeUtilitiesPluginInterface.GetVersionName();
                }

                return appBundleVersion;
            }
        }
        /// <summary>
        /// Set only by the static constructor; the private setter keeps callers from changing it.
        /// </summary>
        public static bool IsBeta { get; private set; }

        static AppDefine()
        {
            // Runs once, before the first use of a non-constant static member; a bundle identifier
            // ending in "kk" or "KK" gives true, because the comparison ignores case under the
            // current culture.
            IsBeta = Application.bundleIdentifier.EndsWith("kk", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// UnityEditorならばのテスト時にログインを実行するか
        /// </summary>
        public static bool IsRequiredLoginInEditor()
        {
            // Only the active scene is checked, so in additive setups the other loaded scenes are
            // ignored.
            Scene current = SceneManager.GetActiveScene();
            // With Login as the only listed type, this returns false only when the active scene is
            // named exactly "Login" (== is case-sensitive), and true for every other scene.
            return !UnrequiredLoginSceneInEditor.Any((type) => type.ToString() == current.name);
        }

        /// <summary>
        /// ログインが必要ないシーン
        /// </summary>
        public static readonly IEnumerable<SceneType> UnrequiredLoginSceneInEditor = new[] { SceneType.Login };

        /// <summary>
        /// Holds the finished user agent; null until GetUserAgent first completes.
        /// </summary>
        private static string createdUserAgent = null;

        /// <summary>
        /// ユーザーエージェント
        /// パッケージ名 + バンドルバージョン + 機種名 + OS情報
        /// 先頭に"Mozilla/0.0 UnityRequest"を追加
        /// </summary>
        public static string GetUserAgent()
        {
            // 初回起動時しか実行しないように修正
            if (createdUserAgent != null)
            {
                // Once built, the string is returned as is, so later changes to the version or OS
                // are not reflected.
                return createdUserAgent;
            }
         
            string ua = "Mozilla/0.0 UnityRequest";
            string packageName = NativeUtilitiesPluginInterface.GetApplicationPackageName(); // パッケージ名
            // Reading the property runs the native version lookup if it has not yet been cached.
            string version = AppBundleVersion;      // バンドルバージョン
            string os = SystemInfo.operatingSystem; // OS情報
            string deviceModel = SystemInfo.deviceModel; // 機種名

            // Only the substring "Android OS" changes: "Android OS 9 / API-28" becomes "Android 9
            // / API-28", and other OS strings pass through unchanged.
            os = os.Replace("Android OS","Android");
            
            // The result has the shape "Mozilla/0.0 UnityRequest <package> <version> (<model>
            // <os>)", with single spaces between parts.
            createdUserAgent = ua + " " + packageName + " " + version + " (" + deviceModel + " " + os + ")";
            return createdUserAgent;
        }

        /// <summary>
        /// A mutable static field rather than a constant, so any code can change the value 9 at
        /// runtime.
        /// </summary>
        public static int playerIdLength = 9;
    }
}
