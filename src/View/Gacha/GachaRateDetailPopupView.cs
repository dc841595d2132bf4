/*
 * Popup listing gacha rates for one series. Show takes an InitialData and fills the views in
 * order. First come the title and, for a limited-period series, the period from the first rate
 * detail. Then, for each rate detail, the probability view is filled and card sections are added
 * for the qualifying rarities. Finally the trailing separator is removed and the popup is
 * displayed. OnEnable calls an optional callback when the popup becomes active again after its
 * first show.
 */
using System;
using System.Linq;
using Alice.Data.Gacha;
using Alice.Net.Http.Gacha;
using Alice.Model.Gacha;
using Alice.View.Common;
using RenvaNix.Util;
using UnityEngine;

namespace Alice.View.Gacha
{
    public class GachaRateDetailPopupView : PopupView
    {
        /// <summary>
        /// Everything Show needs: the series id to look up, the server rate response, the gacha
        /// models and master data, and an optional action run on re-enable.
        /// </summary>
        public class InitialData
        {
            public int gachaSeriesMstId;
            public GetGachaRateRes getGachaRateRes;
            public GachaModel gachaModel;
            public GachaMstContainer gachaMstContainer;
            public Action resumeAnimatorAction;
            public InitialData(int gachaSeriesMstId, GetGachaRateRes getGachaRateRes, GachaModel gachaModel, GachaMstContainer gachaMstContainer, Action resumeAnimatorAction = null)
            {
                this.gachaSeriesMstId = gachaSeriesMstId;
                this.getGachaRateRes = getGachaRateRes;
                this.gachaModel = gachaModel;
                this.gachaMstContainer = gachaMstContainer;
                this.resumeAnimatorAction = resumeAnimatorAction;
            }
        }

        [SerializeField]
        GachaRateTitleView gachaRateTitleView = null;

        [SerializeField]
        GachaRateDateView gachaRateDateView = null;

        [SerializeField]
        GachaRateProbabilityView gachaRateProbabilityView = null;

        [SerializeField]
        GachaRateCardScrollView gachaRateCardScrollView = null;

        InitialData initData;
        /// <summary>
        /// Stays true until the first OnEnable that happens after initData is set, so that enable
        /// does not count as a resume.
        /// </summary>
        bool firstTimeEnabled = true;

        /// <summary>
        /// Cuts a rate to three decimals toward zero: 12.3456 times 1000 is 12345.6, truncated to
        /// 12345, divided back to 12.345.
        /// </summary>
        public static double TruncateRarity(float rarity)
        {
            return Math.Truncate(rarity * 1000) / 1000;
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Data that is not an InitialData gives a null initData, which the steps below do not
            // check.
            if (data == null) { return; }

            initData = data as InitialData;

            // The series notice message returned here is passed on into each probability view.
            var noticeMessage = GenerateGachaRateDateView();
            GenerateRarityRate(noticeMessage);

            // Shows the popup only after all content is built, with 0.25f passed to DoShow.
            DoShow(container, action, 0.25f);
        }

        void OnEnable()
        {
            // The first enable after initData is set only clears the flag; each later enable runs
            // resumeAnimatorAction when one was given.
            if (!firstTimeEnabled && initData != null && initData.resumeAnimatorAction != null) { initData.resumeAnimatorAction(); }
            if (initData != null) { firstTimeEnabled = false; }
        }

        string GenerateGachaRateDateView()
        {
            // The series must exist in gachaSeriesMstModelList, because its record is read without
            // a null check.
            var seriesModel = initData.gachaModel.gachaSeriesMstModelList.FirstOrDefault(item => item.gachaSeriesMstRecord.gachaSeriesMstId == initData.gachaSeriesMstId);

            // Only a limited-period series shows a date, taken from the first rate detail, so
            // gachaRateDetail needs at least one entry. An always-available series hides the date
            // view.
            if (!seriesModel.gachaSeriesMstRecord.isAlways)
            {
                gachaRateDateView.SetUI(initData.getGachaRateRes.gachaRateDetail[0]);
                gachaRateDateView.gameObject.SetActive(true);
            }
            else
            {
                gachaRateDateView.gameObject.SetActive(false);
            }

            gachaRateTitleView.SetUI(seriesModel.gachaSeriesMstRecord.name);

            return seriesModel.gachaSeriesMstRecord.noticeMessage;
        }

        /// <summary>
        /// Adds card sections for each rarity at or above minimumRarity, splitting each rarity's
        /// objects by objectType: 1 for weapons, 3 for arts. A group with no objects adds nothing,
        /// so no list or separator appears for it.
        /// </summary>
        void GenerateGachaRateCardScrollView(GachaRateDetailDataRecord gachaRateDetailDataRecord, int minimumRarity)
        {
            const int weaponObjectType = 1;
            const int artObjectType = 3;

            foreach (var record in gachaRateDetailDataRecord.objectRarityRate)
            {
				// With a minimumRarity of 3, rarity 2 entries are skipped and rarity 3 and higher
				// are shown.
				if (record.rarity < minimumRarity) { continue; }

                var weaponData = record.objectRateList.Where(item => item.objectType == weaponObjectType);
                var artData = record.objectRateList.Where(item => item.objectType == artObjectType);

                if (!weaponData.IsNullOrEmpty())
                {
                    gachaRateCardScrollView.SetWeaponUI(record.rarity, weaponData, initData.gachaMstContainer);
                }

                if (!artData.IsNullOrEmpty())
                {
                    gachaRateCardScrollView.SetArtUI(record.rarity, artData, initData.gachaMstContainer);
                }
            }
        }

        void GenerateRarityRate(string seriesNoticeMessage)
        {
            foreach (var record in initData.getGachaRateRes.gachaRateDetail)
            {
                gachaRateProbabilityView.SetUI(record, initData.gachaModel.gachaTopNoticeMessage, seriesNoticeMessage);
                // The rarity of the last rarityRate entry sets the lowest rarity whose cards are
                // listed.
                GenerateGachaRateCardScrollView(record, record.rarityRate.LastOrDefault().rarity);
            }

            // Runs after every section has been added, so only the separator under the final list
            // is removed.
            gachaRateCardScrollView.DestroyLastSeparator();
        }
    }
}
