/*
 * Quest area kinds: None at zero, Normal, then CrossStory.
 */
namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// クエストエリアのタイプ
    /// </summary>
    public enum QuestAreaType
    {
        None = 0,
        Normal = 1,
        CrossStory = 2
    }
}
