/*
 * View timing by position: None is 0, Pre 1 and Post 2.
 */
namespace Alice.Model.QuestOutBattle
{
    public enum QuestViewType
    {
        None,
        Pre,
        Post,
    }
}
