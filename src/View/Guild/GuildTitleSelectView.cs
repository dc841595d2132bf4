/*
 * Renders one row of the title list: an icon, the name, and either a selected mark with a reset
 * button or a set button, depending on IsSet. Whichever button is visible gets the title's master
 * id through its GuildSelectTitleConfirmPopupButton.
 */
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class GuildTitleSelectView : MonoBehaviour
    {
        [SerializeField] private Text guildTitleNameText;
        [SerializeField] private GameObject guildTitleSelectedIcon;
        [SerializeField] private GameObject guildTitleSetButton;
        [SerializeField] private GameObject guildTitleResetButton;
        [SerializeField] private ObjectPartView objectPartView;

        public void SetUI(GuildTitleModel guildTitleModel)
        {
            objectPartView.SetData(102, guildTitleModel.GuildTitleMstModel.GuildTitleMstId, 0);
            objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);

            guildTitleNameText.text = guildTitleModel.GuildTitleMstModel.Name;
            // IsSet true shows the selected icon and the reset button; false shows only the set
            // button.
            guildTitleSelectedIcon.SetActive(guildTitleModel.IsSet);
            guildTitleResetButton.SetActive(guildTitleModel.IsSet);
            guildTitleSetButton.SetActive(!guildTitleModel.IsSet);

            GuildSelectTitleConfirmPopupButton guildSelectTitleConfirmPopupButton = null;
            
            // Both buttons carry a GuildSelectTitleConfirmPopupButton; only the visible one is
            // configured, and the hidden one keeps its earlier id.
            if (guildTitleModel.IsSet)
            {
                guildSelectTitleConfirmPopupButton = guildTitleResetButton.GetComponent<GuildSelectTitleConfirmPopupButton>();
            }
            else
            {
                guildSelectTitleConfirmPopupButton = guildTitleSetButton.GetComponent<GuildSelectTitleConfirmPopupButton>();
            }
            
            // Both branches pass the title's own master id; ResetGuildTitleMstId is not used here
            // but in GuildTitleSelectConfirmPopupView.SetUI.
            guildSelectTitleConfirmPopupButton.Set(guildTitleModel.GuildTitleMstModel.GuildTitleMstId);
        }
    }
}
