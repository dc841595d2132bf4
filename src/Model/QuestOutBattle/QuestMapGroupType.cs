namespace Alice.Model.QuestOutBattle
{
    public enum QuestMapGroupType
    {
        /// <summary>
        /// None is 0, so an unset group belongs to no group.
        /// </summary>
        None = 0,
        /// <summary>
        /// 衝動
        /// </summary>
        Impulse = 1,
        /// <summary>
        /// 憎悪
        /// </summary>
        Hatred = 2,
        /// <summary>
        /// 現実
        /// </summary>
        Real = 3,
    }
}
