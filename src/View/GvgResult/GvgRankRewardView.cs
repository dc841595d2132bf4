/*
 * Fills a guild-battle ranking reward screen. It shows a rank value as text and splits a list of
 * reward models into four groups by their RewardType and Result codes, with one section per group.
 * A section is shown only when its group has rows. Each shown section has its old children under
 * its parent destroyed, then gets one copy of the shared gvgRewardParts prefab per model, and each
 * copy receives its model through GvgRewardParts.SetUI. A section hidden because its group is
 * empty keeps whatever children it already had.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.GvgReward;
using Alice.Config.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult
{
    public class GvgRankRewardView : MonoBehaviour
    {
        [SerializeField] private Text guildRankingValueText        = null;
        [SerializeField] private GameObject gvgRewardParts         = null;
        [SerializeField] private GameObject winBonusParts          = null;
        [SerializeField] private Transform winBonusPartsParent     = null;
        [SerializeField] private GameObject loseBonusParts         = null;
        [SerializeField] private Transform loseBonusPartsParent    = null;
        [SerializeField] private GameObject destructionBonusParts = null;
        [SerializeField] private Transform destructionBonusPartsParent = null;
        [SerializeField] private GameObject participateBonusParts      = null;
        [SerializeField] private Transform participateBonusPartsParent = null;

        public void SetGuildRankingValueText(GuildRankType guildRankType)
        {
            // Enum ToString gives the member's name, or its number if the value matches no member,
            // so the label is never localized here.
            this.guildRankingValueText.text = guildRankType.ToString();
        }
        
        public void SetUI(List<GvgRewardModel> gvgRewardModelList)
        {
            // RewardType 1 is split by Result 1 and 2, while types 2 and 3 ignore Result. A row
            // with RewardType 1 and any other Result, or any other RewardType, lands in no group
            // and is never shown. A null argument throws here.
            var victoryAwardList = 
                gvgRewardModelList.Where(x => (x.RewardType == 1 && x.Result == 1)).ToList();
            var defeatConsolationList = 
                gvgRewardModelList.Where(x => (x.RewardType == 1 && x.Result == 2)).ToList();
            var destructionBonusList = 
                gvgRewardModelList.Where(x => (x.RewardType == 2)).ToList();
            var participateBonusList = 
                gvgRewardModelList.Where(x => (x.RewardType == 3)).ToList();

            // ToList never returns null, so only Count > 0 decides visibility. For example, an
            // input with two type-3 rows and nothing else shows just the last section.
            this.winBonusParts.SetActive(victoryAwardList != null && victoryAwardList.Count > 0);
            this.loseBonusParts.SetActive(defeatConsolationList != null && defeatConsolationList.Count > 0);
            this.destructionBonusParts.SetActive(destructionBonusList != null && destructionBonusList.Count > 0);
            this.participateBonusParts.SetActive(participateBonusList != null && participateBonusList.Count > 0);
            
            // activeSelf reads the flag set just above, so a section is rebuilt only when its
            // group has rows.
            if (this.winBonusParts.activeSelf)
            {
                foreach (Transform child in this.winBonusPartsParent)
                {
                    // Destroy is deferred to the end of the frame, so the old children are still
                    // under the parent while the new ones are added in this same call.
                    GameObject.Destroy(child.gameObject);
                }
                foreach (var gvgRewardModel in victoryAwardList)
                {
                    GameObject instance = GameObject.Instantiate(this.gvgRewardParts);
                    // Passing false keeps the prefab's local position and scale under the new
                    // parent instead of preserving its world placement.
                    instance.transform.SetParent(this.winBonusPartsParent, false);
                    // The prefab must carry a GvgRewardParts component, since GetComponent returns
                    // null otherwise and this call would throw.
                    instance.GetComponent<GvgRewardParts>().SetUI(gvgRewardModel);
                }
            }

            // The same clear-and-rebuild for the RewardType 1, Result 2 group.
            if (this.loseBonusParts.activeSelf)
            {
                foreach (Transform child in this.loseBonusPartsParent)
                {
                    GameObject.Destroy(child.gameObject);
                }
                foreach (var gvgRewardModel in defeatConsolationList)
                {
                    GameObject instance = GameObject.Instantiate(this.gvgRewardParts);
                    instance.transform.SetParent(this.loseBonusPartsParent, false);
                    instance.GetComponent<GvgRewardParts>().SetUI(gvgRewardModel);
                }
            }

            // The same clear-and-rebuild for every RewardType 2 row, whatever its Result.
            if (this.destructionBonusParts.activeSelf)
            {
                foreach (Transform child in this.destructionBonusPartsParent)
                {
                    GameObject.Destroy(child.gameObject);
                }
                foreach (var gvgRewardModel in destructionBonusList)
                {
                    GameObject instance = GameObject.Instantiate(this.gvgRewardParts);
                    instance.transform.SetParent(this.destructionBonusPartsParent, false);
                    instance.GetComponent<GvgRewardParts>().SetUI(gvgRewardModel);
                }
            }

            // The same clear-and-rebuild for every RewardType 3 row, whatever its Result.
            if (this.participateBonusParts.activeSelf)
            {
                foreach (Transform child in this.participateBonusPartsParent)
                {
                    GameObject.Destroy(child.gameObject);
                }
                foreach (var gvgRewardModel in participateBonusList)
                {
                    GameObject instance = GameObject.Instantiate(this.gvgRewardParts);
                    instance.transform.SetParent(this.participateBonusPartsParent, false);
                    instance.GetComponent<GvgRewardParts>().SetUI(gvgRewardModel);
                }
            }
        }
    }
}
