/*
 * Receives the guild name, the description and an array of GVG time type values.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    public interface IGuildBaseSettingEventHandler : IEventSystemHandler
    {
        void OnClickGuildBaseSetting(string guildName, string guildDescription, int[] gvgTimeTypeArray);
    }
}
