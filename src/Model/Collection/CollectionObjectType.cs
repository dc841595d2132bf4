namespace Alice.Model.Collection
{
    /// <summary>
    /// 図鑑オブジェクトタイプ
    /// </summary>
    public enum CollectionObjectType
    {
        /// <summary>
        /// 武器
        /// </summary>
        Weapon = 1,
        /// <summary>
        /// プロテクター
        /// </summary>
        Protector = 2,
        /// <summary>
        /// ナイトメア
        /// </summary>
        NightMare = 3,
        /// <summary>
        /// キャラクター
        /// </summary>
        Character = 4,
        /// <summary>
        /// 素材
        /// </summary>
        Material = 5,
    }
}
