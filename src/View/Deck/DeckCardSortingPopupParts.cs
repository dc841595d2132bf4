using Alice.Model.Card;

namespace Alice.View.Deck
{
    /// <summary>
    /// 並び替えポップアップパーツ.
    /// </summary>
    public class DeckCardSortingPopupParts : Common.PopupView
    {
        // デフォルト表示.
        private const CardOrderType defaultUpDownSortingOrder = CardOrderType.Ascending;

        /// <summary>
        /// 起動.
        /// </summary>
        private void Start()
        {
            // Runs once when Unity first starts this component. Initialize is public so a caller
            // can also run it directly.
            Initialize();
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// 昇順、降順ボタン.
        /// </summary>
        /// <param name="orderType">昇順、降順.</param>
        public void OnSetUpDownSortingButton(int orderType)
        {
        }

        /// <summary>
        /// ソートタイプのボタン.
        /// </summary>
        /// <param name="sortingType">ソートタイプ.</param>
        public void OnSetSortingTypeButton(int sortingType)
        {
        }
    }
}
