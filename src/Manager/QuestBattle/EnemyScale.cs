namespace Alice.Manager.QuestBattle
{
    public enum EnemyScale
    {
        /// <summary>
        /// The values rise from Small to Large, so sizes can be compared by number.
        /// </summary>
        Small = 1,   //小
        Middle = 2,  //中
        Big = 3,     //大
        Large = 4,   //特大
    }
}
