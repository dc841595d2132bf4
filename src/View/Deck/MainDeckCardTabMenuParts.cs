/*
 * Tab bar built from three arrays indexed by tab. Selecting a tab records its index and activates
 * only that index's on-button and panel, while every other index shows its off-button. Start
 * selects tab 0.
 */
using UnityEngine;

namespace Alice.View.Deck
{
    /// <summary>
    /// カードタブぱーつ.
    /// </summary>
    public class MainDeckCardTabMenuParts : MonoBehaviour
    {
        /// <summary>
        /// The three arrays are read at the same index; the loop length comes from the off array,
        /// so the on and panel arrays need at least as many entries.
        /// </summary>
        [SerializeField]
        private GameObject[] mainDeckMenuOnButtonList;

        [SerializeField]
        private GameObject[] mainDeckMenuOffButtonList;

        [SerializeField]
        private GameObject[] mainDeckPartsList;

        /// <summary>
        /// メインデッキカードタブ種類.
        /// </summary>
        public int MainDeckCardType
        {
            // Holds the last index passed to OnSetMainDeckCardTabButton, even if it is out of
            // range.
            get;
            private set;
        }

        /// <summary>
        /// 起動.
        /// </summary>
        private void Start()
        {
            // Unity calls this once, so the menu starts on tab 0.
            this.Initialize();
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        public void Initialize()
        {
            OnSetMainDeckCardTabButton(0);
        }

        /// <summary>
        /// メインデッキカードタブボタン.
        /// </summary>
        /// <param name="mainDeckCardType">カードタブ種類.</param>
        public void OnSetMainDeckCardTabButton(int mainDeckCardType)
        {
            // Stored before toggling. With three tabs and index 1, off-buttons 0 and 2 are active
            // and only on-button 1 and panel 1 show. An index out of range shows all off-buttons
            // and no panel.
            MainDeckCardType = mainDeckCardType;

            for (int i = 0; i < this.mainDeckMenuOffButtonList.Length; i++)
            {
                // Off and on are set as opposites for each index, so no tab ever shows both
                // buttons.
                this.mainDeckMenuOffButtonList[i].SetActive(i != mainDeckCardType);
                this.mainDeckMenuOnButtonList[i].SetActive(i == mainDeckCardType);
                this.mainDeckPartsList[i].SetActive(i == mainDeckCardType);
            }
        }
    }
}
