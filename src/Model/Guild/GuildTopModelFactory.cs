/*
 * Builds a GuildTopModel, fetching the mini tutorial model from
 * UserMiniTutorialDataModelRepository at creation and passing the guild, user and join request
 * flag through unchanged.
 */
using Alice.Model.Tutorial;
using Alice.Model.User;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildTopModelFactory : AriesSingleton<GuildTopModelFactory>
    {
        public GuildTopModel Create(GuildModel guildModel,
                                    UserModel ownUserModel,
                                    bool existsJoinRequest)
        {
            var miniTutorialModel = UserMiniTutorialDataModelRepository.Instance.GetMiniTutorialModel();

            return new GuildTopModel(guildModel, ownUserModel, miniTutorialModel, existsJoinRequest);
        }
    }
}
