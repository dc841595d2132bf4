/*
 * Sends the raw text of the guild name field to the search handler as a name search.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class GuildNameSearchButton : BaseButton<IGuildSearchEventHandler>
    {
        [SerializeField] private InputField guildNameInputField;
        
        /// <summary>
        /// Unlike the player id search, empty or any other text is sent without checks.
        /// </summary>
        public override void Execute(IGuildSearchEventHandler controller)
        {
            controller.OnClickSearchByGuildNameButton(guildNameInputField.text);
        }
    }
}
