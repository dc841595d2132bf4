/*
 * Receives the guild data id whose information button was clicked.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    public interface IGuildInformationhEventHandler : IEventSystemHandler
    {
        void OnClickGuildInformationButton(int guildDataId);
    }
}
