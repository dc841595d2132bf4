/*
 * Values start at 1, so default(QuestBattleShowBossStoryType), which is 0, is neither Enable nor
 * Disable.
 */
namespace Alice.Config.QuestBattle
{
    /// <summary>
    /// クエストの結果画面でボスストーリーを表示するかどうかを切り替える情報
    /// </summary>
    public enum QuestBattleShowBossStoryType
    {
        Enable = 1,
        Disable = 2,
    }
}
