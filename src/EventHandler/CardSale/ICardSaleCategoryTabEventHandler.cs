using Alice.Model.Collection;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.CardSale
{
    /// <summary>
    /// カード売却/カードタブ　ジャッジメントイベントハンドラー
    /// </summary>
    public interface ICardSaleCategoryTabEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// カードタブクリック
        /// </summary>
        /// <param name="objectType">装備カテゴリー種別</param>
        void OnClickCategoryTab(CollectionObjectType objectType,bool initial);
    }
}
