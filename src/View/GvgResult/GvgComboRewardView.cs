/*
 * Builds the combo reward list. An empty list hides the list group and shows the not-started text.
 * Otherwise the models are grouped by Result. Each group gets one instantiated prefab, which is
 * given the group's first Comment as its title along with all of the group's models.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Alice.Model.GvgReward;
using RenvaNix.Core.Extension;

namespace Alice.View.GvgResult
{
    public class GvgComboRewardView : MonoBehaviour
    {
        [SerializeField] GameObject gvgComboRewardPartsPrefab;
        [SerializeField] GameObject gvgRewardListGroup;
        [SerializeField] UnityEngine.UI.Text notStartedYetText;

        public void SetUI(List<GvgRewardModel> gvgComboRewardModelList)
        {
            if (gvgComboRewardModelList.Count == 0)
            {
                gvgRewardListGroup.SetActive(false);
                notStartedYetText.gameObject.SetActive(true);
                return;
            }

            // GroupBy keeps groups in order of each key's first appearance, and Reverse then puts
            // the last-appearing Result first.
            gvgComboRewardModelList
                .GroupBy(model => model.Result)
                .Reverse()
                .ForEach(group =>
                {
                    var gvgComboRewardParts = Instantiate(gvgComboRewardPartsPrefab);
                    gvgComboRewardParts.GetComponent<GvgComboRewardParts>().SetUI(
                        group.First().Comment,
                        group.ToList()
                    );
                    // Parenting with false keeps the prefab's local layout inside the list group.
                    gvgComboRewardParts.transform.SetParent(gvgRewardListGroup.transform, false);
                });
        }
    }
}
