/*
 * Fills one combo reward block by setting its heading text, then adding one reward item per model
 * to the grid, each initialized from that model.
 */
using System;
using System.Collections.Generic;
using Alice.Model.GvgReward;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult
{
    public class GvgComboRewardParts : MonoBehaviour
    {
        [SerializeField]
        private Text                comboRewardHeadingText;
        [SerializeField]
        private GridLayoutGroup     comboRewardListGroup;
        [SerializeField]
        private GameObject          gvgRewardPartsPrefab;

        public void SetUI(string headingText, List<GvgRewardModel> gvgRewardModelList)
        {
            comboRewardHeadingText.text = headingText;
            gvgRewardModelList.ForEach(gvgRewardModel =>
            {
                var gvgReward = UnityEngine.Object.Instantiate(gvgRewardPartsPrefab);
                // Passing false keeps the prefab's local transform values so the grid lays the
                // item out. Existing children are not removed, so a second SetUI call adds items
                // again.
                gvgReward.transform.SetParent(comboRewardListGroup.transform, false);
                gvgReward.GetComponent<GvgRewardParts>().SetUI(gvgRewardModel);
            });
        }
    }
}
