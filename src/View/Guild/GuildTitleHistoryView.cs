/*
 * Fills one title history entry: an icon built by objectPartView for the title's master id at size
 * M, and the title's name and detail text.
 */
using UnityEngine;
using UnityEngine.UI;

using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildTitleHistoryView : MonoBehaviour
    {
        [SerializeField] private Text guildTitleNameText;
        [SerializeField] private Text guildDescriptionText;
        [SerializeField] private ObjectPartView objectPartView;

        public void SetUI(GuildTitleMstModel guildTitleMstModel)
        {        
            // Every title view in this document uses this SetData-then-Instantiate sequence with
            // the constant 102; only the image size differs, and it is M here.
            objectPartView.SetData(102, guildTitleMstModel.GuildTitleMstId, 0);
            objectPartView.Instantiate(ObjectPartView.ObjectImageSize.M);

            guildTitleNameText.text = guildTitleMstModel.Name;
            guildDescriptionText.text = guildTitleMstModel.Detail;
        }
    }
}
