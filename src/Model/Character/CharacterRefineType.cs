/*
 * Character list filter kinds: weapon at 1, unique id at 2.
 */
namespace Alice.Model.Character
{
    /// <summary>
    /// キャラクター一覧画面の絞り込み検索用Type
    /// </summary>
    public enum CharacterRefineType
    {
        Weapon = 1,
        uniqueId = 2
    }
}
