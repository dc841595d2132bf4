/*
 * Fills a skill detail panel from a SkillMstModel by writing its name, SP, type label and
 * description into text fields, and shows the medal exchange part when one is assigned.
 */
using Alice.Model.Skill;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    public class OneSkillDetailView : MonoBehaviour
    {
        public Text skillNameText;
        public Text skillSpText;
        public Text skillTypeText;
        public Text skillDescriptionText;
        public GameObject medalExchangePart;

        public void SetUI(SkillMstModel skillMstModel)
        {
            skillNameText.text = skillMstModel.Name;
            // The "#,0" format groups thousands, so an SP of 1200 shows as "1,200".
            skillSpText.text = skillMstModel.Sp.ToString("#,0");
            skillTypeText.text = skillMstModel.TypeLabel;
            skillDescriptionText.text = skillMstModel.Description;
            if (!ReferenceEquals(medalExchangePart, null))
            {
                medalExchangePart.SetActive(true);
            }
        }
    }
}
