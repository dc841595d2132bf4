/*
 * Map level kinds: None at zero, Normal, then Hard.
 */
namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// マップレベルタイプ
    /// </summary>
    public enum QuestLevelType
    {
        None = 0,
        Normal = 1,
        Hard = 2,
    }
}
