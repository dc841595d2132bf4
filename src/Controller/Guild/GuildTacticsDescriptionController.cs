/*
 * Fills the guild tactics description parts once at Start with fixed literal strings for the
 * writer, the last update day, the placeholder and the body text.
 */
using Alice.View.Guild;
using UnityEngine;

namespace Alice.Controller.Guild
{
    public class GuildTacticsDescriptionController : BaseGuildController
    {
        public GuildTacticsDescriptionParts guildTacticsDescriptionParts;
        
        private void Start()
        {
            guildTacticsDescriptionParts.SetGuildTacticsDescriptionWriteUserValueText("無意義字串");
            guildTacticsDescriptionParts.SetGuildTacticsDescriptionLastUpdateDayValueText("無意義字串");
            guildTacticsDescriptionParts.SetGuildTacticsDescriptionPlaceholder("無意義字串");
            guildTacticsDescriptionParts.SetGuildTacticsDescriptionText("無意義字串");

            // The count is given as two string literals, "100" and "200", not as numbers computed
            // from the text.
            guildTacticsDescriptionParts.SetGuildTacticsDescriptionCountValueText("100", "200");
        }
    }
}
