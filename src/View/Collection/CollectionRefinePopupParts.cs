/*
 * Keeps three radio-style button groups in the collection refine popup in step: attribute, card
 * detail type and rarity. Each option has an On object and an Off object, and selecting index i
 * shows On only at i and Off everywhere else. Start resets every group to option 0.
 */
using Alice.EventHandler.Common;
using Alice.Util;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.View.Common;
using Alice.EventHandler.Collection;
using Alice.Model.Card;

namespace Alice.View.Collection
{
    /// <summary>
    /// コレクション絞り込みポップアップView
    /// </summary>
    public class CollectionRefinePopupParts : PopupView
    {
        #region フィールド

        [SerializeField] private GameObject[] attributeTypeMenuOnButtonList = null;
        [SerializeField] private GameObject[] attributeTypeMenuOffButtonList = null;
        [SerializeField] private GameObject[] cardDetailTypeMenuOnButtonList = null;
        [SerializeField] private GameObject[] cardDetailTypeMenuOffButtonList = null;
        [SerializeField] private GameObject[] rarityTypeMenuOnButtonList = null;
        [SerializeField] private GameObject[] rarityTypeMenuOffButtonList = null;

        #endregion

        #region メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        private void Start()
        {
            // Runs the same reset as Initialize once, when Unity starts the component.
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize() {
            OnSetAttributeTypeMenuViewType(0);
            OnSetCardDetailTypeMenuViewType(0);
            OnSetRarityTypeMenuViewType(0);
        }

        /// <summary>
        /// An index past the end shows every Off object and no On object. The loop runs over the
        /// Off array's length, so the On array needs at least as many entries.
        /// </summary>
        public void OnSetAttributeTypeMenuViewType(int attributeType)
        {
            // A negative index logs an error and leaves the group unchanged.
            if (attributeType < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            for (int i = 0; i < attributeTypeMenuOffButtonList.Length; i++)
            {
                attributeTypeMenuOffButtonList[i].SetActive(i != attributeType);
                attributeTypeMenuOnButtonList[i].SetActive(i == attributeType);
            }
        }

        /// <summary>
        /// Follows the same rule as the attribute group: On at the chosen index, Off elsewhere, and
        /// a negative index logs an error and returns.
        /// </summary>
        public void OnSetCardDetailTypeMenuViewType(int cardDetailType)
        {
            if (cardDetailType < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            for (int i = 0; i < cardDetailTypeMenuOffButtonList.Length; i++)
            {
                cardDetailTypeMenuOffButtonList[i].SetActive(i != cardDetailType);
                cardDetailTypeMenuOnButtonList[i].SetActive(i == cardDetailType);
            }
        }

        /// <summary>
        /// Follows the same rule for the rarity group: On at the chosen index, Off elsewhere, and a
        /// negative index logs an error and returns.
        /// </summary>
        public void OnSetRarityTypeMenuViewType(int rarityType)
        {
            if (rarityType < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            for (int i = 0; i < rarityTypeMenuOffButtonList.Length; i++)
            {
                rarityTypeMenuOffButtonList[i].SetActive(i != rarityType);
                rarityTypeMenuOnButtonList[i].SetActive(i == rarityType);
            }
        }

        #endregion
    }
}
