namespace Alice.Manager.QuestBattle
{
    /// <summary>
    /// Which member the local user acts for in a quest battle: the current one and the last one.
    /// Both are reset to the own user when the party is rebuilt without the former first member.
    /// </summary>
    public class QuestBattleUserActionManager
    {
        public int selfId;
        public int lastSelfId;
    }
}
