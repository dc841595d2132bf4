/*
 * Fills the member subscription settings view once at Start with fixed values: auto-approval on,
 * fixed setting numbers, and a fixed literal placeholder string.
 */
using Alice.View.Guild;
using UnityEngine;

namespace Alice.Controller.Guild
{
    public class GuildSubScriptionEditController : BaseGuildController
    {
        public MemberSubScriptionSetting memberSubScriptionSetting;
        
        private void Start()
        {
            memberSubScriptionSetting.OnSetAutoApprovalButton();
            // The first argument is false and the four numbers are all 1; no model or API value is
            // read.
            memberSubScriptionSetting.SetSubScriptionSetting(false, 1, 1, 1, 1);
            memberSubScriptionSetting.SetSubScriptionCommentPlaceholderText("無意義字串");
        }
    }
}
