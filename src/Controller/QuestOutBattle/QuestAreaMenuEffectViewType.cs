/*
 * Two quest area menu effect view kinds: Chapter (0) and Story (1).
 */
namespace Alice.Controller.QuestOutBattle
{
    public enum QuestAreaMenuEffectViewType
    {
        Chapter,
        Story,
    }
}
