/*
 * Mini-tutorial kinds numbered 1 to 22 without gaps. There is no member for 0, so a
 * default-initialized value matches none of them.
 */
namespace Alice.Model.Tutorial
{
    /// <summary> ミニチュートリアル種別 </summary>
    public enum MiniTutorialType
    {
        /// <summary>
        /// Several features have a release entry followed by its tutorial entry: guild at 1 and 2,
        /// quest event at 8 and 9, and quest unit at 10 and 11.
        /// </summary>
        GuildRelease = 1,                   // ギルド機能解放
        GuildReleaseTutorial = 2,           // ギルドチュートリアル
        DeckEditTutorial = 3,               // デッキ編集チュートリアル
        CharacterSelectTutorial = 4,        // キャラチュートリアル
        NightmareDetailTutorial = 5,        // ナイトメア詳細チュートリアル
        GachaTutorialTutorial = 6,          // ガチャチュートリアル
        CardMergeTutorial = 7,              // カード合成
        QuestEventRelease = 8,              // クエストイベント解放
        QuestEventReleaseTutorial = 9,      // クエストイベント解放チュートリアル
        QuestUnitRelease = 10,              // クエストユニット解放
        QuestUnitReleaseTutorial = 11,      // クエストユニット解放チュートリアル
        BeforeJoinGuildTutorial = 12,       // ギルド加入前のチュートリアル
        AfterJoinGuildTutorial = 13,        // ギルド加入後のチュートリアル
        MypageTutorial = 14,                // マイページチュートリアル
        SubEquipmentTutorial = 15,          // サブ装備
        GachaFirstGetSSRare = 16,           // 初ガチャSSレアリティ
        GvgTutorial = 17,                   // GVGチュートリアル
        DeckEditTutorialSec = 18,           // デッキ編集チュートリアル2
        EnergeSavingTutorial = 19,          // 節電チュートリアル
        GvgConversationTutorial = 20,       // GVG会話チュートリアル
        BgmChangeTutorial = 21,             // BGM変更チュートリアル
        /// <summary>
        /// 22 is the highest value, and a member added after this one without an explicit value
        /// would get 23.
        /// </summary>
        AfterHatredClear = 22,              // Hatredクリア後のチュートリアル
    };
}
