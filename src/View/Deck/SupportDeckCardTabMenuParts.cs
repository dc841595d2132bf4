/*
 * Support-deck version of the tab bar, with the same index-driven toggling. There is no Start, so
 * SupportDeckCardType stays 0 and nothing is toggled until OnSetSupportDeckCardTabButton is
 * called.
 */
using Alice.View;
using Alice.Model.Deck;
using Aries.Common;
using UnityEngine;

namespace Alice.View.Deck
{
    /// <summary>
    /// サポートデッキカードタブぱーつ.
    /// </summary>
    public class SupportDeckCardTabMenuParts : MonoBehaviour
    {
        /// <summary>
        /// The three arrays are read at the same index; the loop length comes from the off array,
        /// so the on and panel arrays need at least as many entries.
        /// </summary>
        [SerializeField]
        private GameObject[] supportDeckMenuOnButtonList;

        [SerializeField]
        private GameObject[] supportDeckMenuOffButtonList;

        [SerializeField]
        private GameObject[] supportDeckPartsList;

        /// <summary>
        /// サポートデッキカードタブ種類.
        /// </summary>
        public int SupportDeckCardType
        {
            get;
            private set;
        }
        
        /// <summary>
        /// サポートデッキカードタブボタン.
        /// </summary>
        /// <param name="supportDeckCardType">カードタブ種類.</param>
        public void OnSetSupportDeckCardTabButton(int supportDeckCardType)
        {
            // Stored even if it is out of range; in that case every off-button shows and no panel
            // is active.
            SupportDeckCardType = supportDeckCardType;

            // For example, with three tabs and index 2, off-buttons 0 and 1 are active and only
            // on-button 2 and panel 2 show.
            for (int i = 0; i < this.supportDeckMenuOffButtonList.Length; i++)
            {
                this.supportDeckMenuOffButtonList[i].SetActive(i != supportDeckCardType);
                this.supportDeckMenuOnButtonList[i].SetActive(i == supportDeckCardType);
                this.supportDeckPartsList[i].SetActive(i == supportDeckCardType);
            }
        }
    }
}
