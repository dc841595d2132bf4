/*
 * Shows the guild's current title on the configuration screen, or a placeholder when none is set.
 * It also shows the title select button only when the model reports authority. The two title
 * containers toggle opposite each other, so exactly one is visible.
 */
using UnityEngine;
using UnityEngine.UI;

using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildTitlePartsView : MonoBehaviour
    {
        /// <summary>
        /// Placeholder text written into guildTitleNoSelectText when the guild has no title.
        /// </summary>
        private const string userTitleNoSelectStr = "未設定稱號";
        
        [SerializeField] private Text guildTitleNameText;
        [SerializeField] private Text guildTitleDescriptionValueText;

        [SerializeField] private GameObject guildNoSelect;
        [SerializeField] private GameObject guildTitleSelectParts;
        [SerializeField] private Text guildTitleNoSelectText;
        [SerializeField] private GameObject guildTitleSelectButton;
        [SerializeField] private ObjectPartView objectPartView;

        public void Initialize(GuildConfigurationModel guildConfigurationModel)
        {
            guildNoSelect.SetActive(!guildConfigurationModel.GuildModel.IsSetTitle);
            guildTitleSelectParts.SetActive(guildConfigurationModel.GuildModel.IsSetTitle);
            // Set before the early return, so button visibility follows HaveAuthority whether or
            // not a title is set.
            SetSettingButton(guildConfigurationModel.GuildModel.HaveAuthority);
            
            // Returning here leaves the icon, name and description untouched; they sit in the now
            // hidden selected part.
            if (!guildConfigurationModel.GuildModel.IsSetTitle)
            {
                guildTitleNoSelectText.text = userTitleNoSelectStr;
                return;
            }
            
            GuildTitleMstModel guildTitleMstModel = guildConfigurationModel.GuildModel.GuildTitleMstModel;

            // The icon uses size S here, unlike the M used in the history entry and the
            // confirmation popup.
            objectPartView.SetData(102, guildTitleMstModel.GuildTitleMstId, 0);
            objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);

            guildTitleNameText.text = guildTitleMstModel.Name;
            guildTitleDescriptionValueText.text = guildTitleMstModel.Detail;
        }

        /// <summary>
        /// Public, so the button can also be toggled apart from Initialize.
        /// </summary>
        public void SetSettingButton(bool isActive)
        {
            guildTitleSelectButton.SetActive(isActive);
        }
    }
}
