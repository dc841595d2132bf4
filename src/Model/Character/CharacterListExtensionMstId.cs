namespace Alice.Model.Character
{
    /// <summary>
    /// キャラクター一覧拡張のId
    /// </summary>
    public enum CharacterListExtensionMstId
    {
        /// <summary>
        /// 図鑑キャラクター
        /// </summary>
        CollectionCharacter = 1
    };
}
