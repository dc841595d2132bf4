/*
 * Holds the guild top screen's state: the guild, the viewing user, the mini tutorial model and
 * whether a join request exists. The join and cancel methods only flip the held guild's applying
 * flag. ExistsJoinRequest is fixed in the constructor, and those methods do not change it.
 */
using Alice.Model.Tutorial;
using Alice.Model.User;

namespace Alice.Model.Guild
{
    public class GuildTopModel
    {
        public GuildTopModel(GuildModel guildModel,
                             UserModel ownUserModel,
                             MiniTutorialModel miniTutorialModel,
                             bool existsJoinRequest)
        {
            GuildModel = guildModel;

            OwnUserModel = ownUserModel;

            MiniTutorialModel = miniTutorialModel;

            ExistsJoinRequest = existsJoinRequest;
        }

        public GuildModel GuildModel { get; private set; }

        public UserModel OwnUserModel { get; private set; }

        public MiniTutorialModel MiniTutorialModel { get; private set; }

        public bool ExistsJoinRequest { get; private set; }

        public GuildUserConfigModel GuildUserConfigModel
        {
            get
            {
                // Built again from the repository on every read, keyed by OwnUserModel.UserId, so
                // after SetOwnUserModel the value reflects the new user.
                var guildUserConfigDataModel = GuildUserConfigDataModelRepository.Instance.GetByUserId(OwnUserModel.UserId);

                return GuildUserConfigModelFactory.Instance.Create(guildUserConfigDataModel);
            }
        }

        public void UpdateGuildModelWhenJoinRequest()
        {
            GuildModel.SetApplying(true);
        }

        public void UpdateGuildModelWhenJoinRequestCancel()
        {
            GuildModel.SetApplying(false);
        }

        /// <summary>
        /// ユーザーモデルを設定する
        /// </summary>
        public void SetOwnUserModel(UserModel userModel)
        {
            OwnUserModel = userModel;
        }

    }
}
