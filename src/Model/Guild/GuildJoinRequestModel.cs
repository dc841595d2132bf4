/*
 * Combines the data model of a user asking to join with the guild config model. From these it
 * provides the user's character model and the auto-leave condition texts shown for the request.
 */
using Alice.Model.Character;
using Alice.Model.Config;
using System.Collections.Generic;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルド参加リクエストモードギルドモデル
    /// </summary>
    public class GuildJoinRequestModel
    {
        /// <summary>
        /// 参加リクエスト用モデル
        /// </summary>
        public GuildJoinRequestDataModel GuildJoinRequestDataModel { get; private set; }

        /// <summary>
        /// The config's InvitationActionTypeList turns the stored action type into text.
        /// </summary>
        GuildConfigModel guildConfigModel;

        public GuildJoinRequestModel(GuildJoinRequestDataModel guildJoinRequestDataModel, GuildConfigModel guildConfigModel)
        {
            this.GuildJoinRequestDataModel = guildJoinRequestDataModel;
            this.guildConfigModel = guildConfigModel;
        }

        /// <summary>
        /// キャラクター情報を作る
        /// </summary>
        public CharacterModel GetCharacterModel()
        {
            // Creates a new character model on each call from the user id and current character
            // master id, with 0 as the third argument.
            return Aries.Common.AriesSingleton<CharacterModelFactory>.Instance.CreateByData(GuildJoinRequestDataModel.UserId, GuildJoinRequestDataModel.CharacterMstId, 0);
        }

        /// <summary>
        /// 自動脱退条件
        /// DB の　INVITATION_ACTION_TYPE　に格納されているデータを元にして脱退条件のリストを生成する
        /// </summary>
        public List<string> GetActionTypeTextList()
        {
            // Uses the same conversion as the invitation member model but returns the list exactly
            // as GetTypeTextList gives it, so it can be empty.
            return GuildModel.GetTypeTextList(GuildJoinRequestDataModel.InvitationActionType, guildConfigModel.InvitationActionTypeList);
        }

    }
}
