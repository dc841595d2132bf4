namespace Alice.Model.GvgOutBattle
{
    /// <summary>
    /// MVPランキングの貢献度の種類
    /// </summary>
    public enum GvgMvpRankingType
    {
        /// <summary>
        /// ギルドポイント
        /// </summary>
        guildPoint = 1,

        /// <summary>
        /// HP回復
        /// </summary>
        hpRecover,

        /// <summary>
        /// バフ攻撃
        /// </summary>
        buffAttack,

        /// <summary>
        /// バフ防御
        /// </summary>
        buffDefence,

        /// <summary>
        /// デバフ攻撃
        /// </summary>
        debuffAttack,

        /// <summary>
        /// デバフ防御
        /// </summary>
        debuffDefence,

        /// <summary>
        /// コンボ数
        /// </summary>
        comboCount
    }
}
