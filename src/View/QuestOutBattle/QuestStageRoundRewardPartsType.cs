namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Kind of a round reward row: 0 a card, 1 an item.
    /// </summary>
    public enum QuestStageRoundRewardPartsType
    {
        Card = 0,
        Item = 1,
    }
}
