namespace Alice.Model.Item
{
    /// <summary>
    /// アイテム効果タイプ
    /// </summary>
    public enum ItemEffectType
    {
        /// <summary>
        /// スタミナ上限UP
        /// </summary>
        StaminaUp = 1,
        /// <summary>
        /// キャラクター経験値UPブーストUP
        /// </summary>
        ExpBoost,
        /// <summary>
        /// 武器熟練度ブーストUP
        /// </summary>
        JobExpBoo,
        /// <summary>
        /// 実験値のGoldへの倍数
        /// </summary>
        GoldBoost,
        /// <summary>
        /// ドロップブーストUP
        /// </summary>
        DropBoost,
        /// <summary>
        /// キャラクター経験値UP
        /// </summary>
        ExpUp,
        /// <summary>
        /// 武器熟練度UP
        /// </summary>
        JobExpUp
    }
}
