/*
 * Invitation and invitation-cancel click callbacks, each passing the GuildInvitationMemberModel of
 * the member involved.
 */
using Alice.Model.Guild;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    public interface IGuildInvitationEventHandler : IEventSystemHandler
    {
        void OnClickInvitationButton(GuildInvitationMemberModel guildInvitationMemberModel);
        void OnClickInvitationCancelButton(GuildInvitationMemberModel guildInvitationMemberModel);
    }
}
