/*
 * Combo-bonus section of the guild battle result. SetUI writes the heading and adds one reward
 * part per model under the parts parent. Existing children are not removed, so each call adds to
 * what is already there. The list must not be null, since ForEach is called on it.
 */
using System.Collections.Generic;
using Alice.Model.GvgReward;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult
{
    /// <summary>
    /// コンボボーナスの下のWAVE報酬を表示するパーツ
    /// </summary>
    public class ComboBonusRewardParts : PopupView
    {
        [SerializeField]
        GameObject gvgRewardParts;
        [SerializeField]
        Transform comboBonusPartsParent;
        [SerializeField]
        Text comboBonusHeadingValueText;

        /// <summary>
        /// 見出しと報酬パーツを表示する
        /// </summary>
        public void SetUI(string headingText, List<GvgRewardModel> gvgRewardModelList)
        {
            comboBonusHeadingValueText.text = headingText;

            gvgRewardModelList.ForEach(
                (gvgRewardModel) => {
                    var parts = Instantiate(gvgRewardParts);
                    parts.transform.SetParent(comboBonusPartsParent.transform, false);
                    parts.GetComponent<GvgRewardParts>().SetUI(gvgRewardModel);
                });
        }
    }
}
