/*
 * Switches the no-guild screen between the applying state and the recommended-guild state, and
 * passes the guild on to NotAffiliationGuildInformation. The guides, headings and the other-guild
 * button background are all toggled from one flag. The information panel is moved to a different
 * vertical position for each state.
 */
using UnityEngine;

namespace Alice.View.Guild
{
    public class NotAffiliationGuildParts : MonoBehaviour {
        [SerializeField] private GameObject joinRequestGuildGuide;
        [SerializeField] private GameObject recommendedGuildGuide;
        [SerializeField] private RectTransform NotAffiliationGuildRectTransform;
        [SerializeField] private GameObject recommendedGuildHeadingTextImage;
        [SerializeField] private GameObject joinRequestHeadingTextImage;
        [SerializeField] private NotAffiliationGuildInformation notAffiliationGuildInformation;
        [SerializeField] private GameObject ViewOtherGuildButtonBackground;
        public void Initialize(bool isApplying){
            SwitchView(isApplying);
        }
        public void SwitchView(bool isApplying){
            joinRequestGuildGuide.SetActive(isApplying);
            recommendedGuildGuide.SetActive(!isApplying);
            if (isApplying) {
                // The panel sits at y -117 while applying and at y -195 otherwise.
                NotAffiliationGuildRectTransform.localPosition = new Vector2(0f,-117f);
            }else {
                NotAffiliationGuildRectTransform.localPosition = new Vector2(0f,-195f);
            }
            recommendedGuildHeadingTextImage.SetActive(!isApplying);
            joinRequestHeadingTextImage.SetActive(isApplying);
            ViewOtherGuildButtonBackground.SetActive(!isApplying);
        }
        public void SetGuildInformationView(Alice.Model.Guild.GuildModel guildModel){
            if (guildModel != null) {
                this.SwitchView(guildModel.IsApplying);
                // The guild is always shown as a recommendation, so its icon becomes Applying or
                // Recommend depending on IsApplying.
                notAffiliationGuildInformation.Initialize(global::Alice.Model.Guild.GuildSearchViewType.Reccomend, guildModel);
            } else {
                // With no guild, the recommended layout is used and the information panel is
                // hidden.
                this.SwitchView(false);
                notAffiliationGuildInformation.gameObject.SetActive(false);
            }
        }
    }
}
