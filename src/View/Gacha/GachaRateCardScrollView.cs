/*
 * Stacks rarity sections into a scroll content. Each SetWeaponUI or SetArtUI call adds one card
 * list under parentObject and then a fixed-height separator after it. Every separator is recorded
 * in separatorList. Once all sections are added, the caller calls DestroyLastSeparator so that no
 * separator follows the final list.
 */
using System.Collections.Generic;

using Alice.Data.Gacha;
using Alice.Model.Card;
using Alice.Model.Gacha;

using UnityEngine;
using RenvaNix.Util;

namespace Alice.View.Gacha
{
    public class GachaRateCardScrollView : MonoBehaviour
    {
        /// <summary>
        /// Height in UI units handed to every separator this view creates.
        /// </summary>
        const float gachaRateCardScrollViewSeparatorHeight = 35f;

        [SerializeField]
        RectTransform parentObject = null;
        public RectTransform ParentObject { get { return parentObject; } }

        [SerializeField]
        GachaRateCardListView gachaRateCardListViewPrefab = null;

        [SerializeField]
        GachaRateSeparatorView gachaRateSeparatorView = null;

        /// <summary>
        /// Holds the separators in creation order, so the last entry is the one below the most
        /// recent list.
        /// </summary>
        List<GachaRateSeparatorView> separatorList = new List<GachaRateSeparatorView>();

        public void SetWeaponUI(int rarity, System.Collections.Generic.IEnumerable<GachaObjectRateListDataRecord> objectRateList, GachaMstContainer gachaMstContainer)
        {
            SetUI(rarity, objectRateList, gachaMstContainer, true);
        }

        public void SetArtUI(int rarity, System.Collections.Generic.IEnumerable<GachaObjectRateListDataRecord> objectRateList, GachaMstContainer gachaMstContainer)
        {
            SetUI(rarity, objectRateList, gachaMstContainer, false);
        }

        /// <summary>
        /// The list is added before its separator, so the content alternates list, separator, list,
        /// separator, each appended under parentObject. Both objects stay inactive while they are
        /// parented and filled.
        /// </summary>
        private void SetUI(int rarity, System.Collections.Generic.IEnumerable<GachaObjectRateListDataRecord> objectRateList, GachaMstContainer gachaMstContainer, bool isWeapon)
        {
            var listGo = Instantiate(gachaRateCardListViewPrefab);
            listGo.gameObject.SetActive(false);
            listGo.transform.SetParent(parentObject, false);
            listGo.SetUI(rarity, objectRateList, gachaMstContainer, isWeapon);
            listGo.gameObject.SetActive(true);

            var separatorGo = Instantiate(gachaRateSeparatorView);
            separatorGo.gameObject.SetActive(false);
            separatorGo.transform.SetParent(parentObject, false);
            separatorGo.SetUI(gachaRateCardScrollViewSeparatorHeight);
            separatorGo.gameObject.SetActive(true);
            separatorList.Add(separatorGo);
        }

        /// <summary>
        /// Removes the most recently added separator. With no separators the index passed is -1.
        /// </summary>
        public void DestroyLastSeparator()
        {
            separatorList.DestroyAndRemoveAt(separatorList.Count - 1);
        }
    }
}
