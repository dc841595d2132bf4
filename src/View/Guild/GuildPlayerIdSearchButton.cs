/*
 * Searches for a user by player id, sending the field's text only if it parses as an int.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class GuildPlayerIdSearchButton : BaseButton<IGuildJoinInformationEventHandler>
    {
        [SerializeField] private InputField playerIdSearchInputField;
        
        public override void Execute(IGuildJoinInformationEventHandler controller)
        {
            // An empty field sends nothing.
            if (string.IsNullOrEmpty(playerIdSearchInputField.text))
            {
                return;
            }
            
            int playerId;
            // Text that is not an integer or is outside the int range, such as "12a" or
            // "99999999999", is also ignored silently; "-5" and "0042" parse, to -5 and 42.
            if (!int.TryParse(playerIdSearchInputField.text, out playerId))
            {
                return;
            }
            controller.OnClickUserSearchByPlayerIdButton(playerId);
        }
    }
}
