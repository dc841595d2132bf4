/*
 * Combines an invitation candidate's data model with the guild config model to produce display
 * values. These are the candidate's character model, the list of auto-leave condition texts and
 * the GvG join preference text.
 */
using Alice.Model.Character;
using Alice.Model.Config;
using System.Collections.Generic;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルド招待メンバーモードギルドモデル
    /// </summary>
    public class GuildInvitationMemberModel
    {
        /// <summary>
        /// 招待メンバー用モデル
        /// </summary>
        public GuildInvitationMemberDataModel GuildInvitationMemberDataModel { get; private set; }

        /// <summary>
        /// Holds the config lookup tables that turn the candidate's stored type values into display
        /// text.
        /// </summary>
        GuildConfigModel guildConfigModel;

        public GuildInvitationMemberModel(GuildInvitationMemberDataModel guildInvitationMemberDataModel, GuildConfigModel guildConfigModel)
        {
            this.GuildInvitationMemberDataModel = guildInvitationMemberDataModel;
            this.guildConfigModel = guildConfigModel;
        }

        /// <summary>
        /// キャラクター情報を作る
        /// </summary>
        public CharacterModel GetCharacterModel()
        {
            // Creates a new character model on each call from the user id and current character
            // master id, with 0 as the third argument.
            return Aries.Common.AriesSingleton<CharacterModelFactory>.Instance.CreateByData(GuildInvitationMemberDataModel.UserId, GuildInvitationMemberDataModel.CharacterMstId, 0);
        }

        /// <summary>
        /// 自動脱退条件
        /// DB の　INVITATION_ACTION_TYPE　に格納されているデータを元にして脱退条件のリストを生成する
        /// </summary>
        public List<string> GetActionTypeTextList()
        {
            // GuildModel.GetTypeTextList turns the stored action type into texts using the
            // config's InvitationActionTypeList.
            var list = GuildModel.GetTypeTextList(GuildInvitationMemberDataModel.InvitationActionType, guildConfigModel.InvitationActionTypeList);
            if(list.Count <= 0)
            {
                // When no condition text comes back, a single placeholder text is added, so the
                // list is never returned empty. The join request model does not add this
                // placeholder.
                list.Add("無指定");
            }

            return list;
        }

        /// <summary>
        /// 参加希望をタイプに応じて変換する
        /// 
        /// DB の　INVITATION_GVG_JOIN_TYPE　に格納されているデータを元にしてテキストを生成する
        /// </summary>
        public string JoinTypeText
        {
            // The stored InvitationGvgJoinType value is used directly as the index into the
            // config's InvitationGvgJoinTypeList on every read.
            get { return guildConfigModel.InvitationGvgJoinTypeList[GuildInvitationMemberDataModel.InvitationGvgJoinType]; }
        }
    }
}
