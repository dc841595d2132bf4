/*
 * Fills the invitation and approval management screen with fixed values on start. The footer pager
 * gets "10" and "10" as its member count texts, and each of the three user group parts is given 5
 * for its selection.
 */
using Alice.Controller.Common;
using Alice.View.Guild;
using UnityEngine;

namespace Alice.Controller.Guild
{
    public class InvitationApprovalManagementController : BaseGuildController
    {
        public InvitationApprovalManagementController()
        {

        }

        /// <summary>
        /// These are public fields, so Unity serializes them and they are wired in the inspector.
        /// Start needs all four of them to be set.
        /// </summary>
        public InvitationApprovalManagementFooterPagerParts invitationApprovalManagementFooterPagerParts;
        public GuildJoinRequestUserGroupParts guildJoinRequestUserGroupParts;
        public GuildJoinRequestUserGroupParts memberInvitationUserGroupParts;
        public GuildJoinRequestUserGroupParts memberInvitationInUserGroupParts;

        // Use this for initialization
        void Start()
        {
            invitationApprovalManagementFooterPagerParts.SetMemberListCountValueText("10", "10");

            guildJoinRequestUserGroupParts.SetGuildJoinRequestUserSelect(5);
            memberInvitationUserGroupParts.SetGuildJoinRequestUserSelect(5);
            memberInvitationInUserGroupParts.SetGuildJoinRequestUserSelect(5);
        }
    }
}
