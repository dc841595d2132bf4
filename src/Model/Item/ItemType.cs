namespace Alice.Model.Item
{
    /// <summary>
    /// アイテムを使用したときに効果を特定するのに使われる予定
    /// 万が一このenumを変更した場合、itemShopMst.shopItemType,itemMst.itemTypeが
    /// 不正な値にならないか確認すること
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// スタミナ回復
        /// </summary>
        StaminaRecover = 1,
        /// <summary>
        /// メダル
        /// </summary>
        Medal = 2,
        /// <summary>
        /// ガチャチケット
        /// </summary>
        GachaTicket = 3,
        /// <summary>
        /// 強化素材
        /// </summary>
        Evolve = 4,
        /// <summary>
        /// ブースト
        /// </summary>
        Boost = 5,
        /// <summary>
        /// クリーニング開放
        /// </summary>
        CleaningOpen = 6,
        /// <summary>
        /// ステータスポイント加算
        /// </summary>
        AddCharacterPoint = 7,
        /// <summary>
        /// ステータスポイントリセット
        /// </summary>
        ResetCharacterPoint = 8,
        /// <summary>
        /// 経験値加算
        /// </summary>
        AddExp = 9,
        /// <summary>
        /// 武器熟練度加算
        /// </summary>
        AddJobExp = 10,
        /// <summary>
        /// キャラクター限界突破素材
        /// </summary>
        CharacterLimitBreak = 11
    }
}
