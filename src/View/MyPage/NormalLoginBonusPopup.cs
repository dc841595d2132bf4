/*
 * Single-bonus login popup: BaseShow gets an empty callback, so only the caller's action reaches
 * PopupView, and the title, today's rewards, background and total login count are then written
 * from the unpacked fields.
 */
using System;
using System.Linq;
using Alice.Manager.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MyPage
{
    public class NormalLoginBonusPopup : BaseLoginBonusPopup
    {
        [SerializeField]
        private Text normalNameText;
        [SerializeField]
        private Text normalTodayBonusText;
        [SerializeField]
        private Text normalTotalCountText;
        [SerializeField]
        private Image normalAssetBackgroundImage;

        #region Show
        public override void Show<T>(Transform container, T data, Action action)
        {
            BaseShow(container, data, () =>
            {
            });

            base.Show(container, data, action);

            // Today's row is the reward row whose DayCount equals the current DayCount of the
            // login bonus data.
            var todayRewardMst =
                currentLoginBonusRewardMstItr.FirstOrDefault(x => x.DayCount == currentLoginBonusData.DayCount);

            normalNameText.text = currentLoginBonusMst.Title;

            normalTodayBonusText.text = string.Empty;

            // Filled slots are appended one per line and the final newline is removed; a row with
            // no filled slots leaves the text empty.
            for (var i = 0; i < RewardNum; i++)
            {
                var type = TodayRewardType(todayRewardMst, i);
                if (type == 0)
                {
                    continue;
                }

                normalTodayBonusText.text += TodayRewardText(todayRewardMst, type, i) + "\n";
            }
            if (normalTodayBonusText.text != string.Empty)
            {
                normalTodayBonusText.text = normalTodayBonusText.text.Substring(0, normalTodayBonusText.text.Length - 1);
            }
            
            if (assetSprite != null)
            {
                normalAssetBackgroundImage.sprite = assetSprite;
                normalAssetBackgroundImage.enabled = true;
            }

            normalTotalCountText.text = "累計登入第　" + currentLoginBonusData.DayTotalCount.ToString() + "日";

        }
        #endregion
    }
}
