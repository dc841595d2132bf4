/*
 * Declares a guild user configuration popup that adds nothing to
 * BaseGuildUserConfigurationPopupParts.
 */
namespace Alice.View.Guild
{
    public class UserConfigurationPopupParts : BaseGuildUserConfigurationPopupParts {
        
    }
}
