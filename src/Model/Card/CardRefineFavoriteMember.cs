/*
 * Favorite member filter, with All at zero and ranks one to three.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードスロットの絞り込み用
    /// お気に入りメンバー
    /// </summary>
    public enum CardRefineFavoriteMember
    {
        All = 0,
        First = 1,
        Second = 2,
        Third = 3
    }
}
