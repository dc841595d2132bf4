/*
 * Joins a member's data model with their guild role master and the GvG config to answer per-member
 * questions, such as which rearguard slots they chose and whether they joined today.
 */
using Alice.Data.Mst;
using Alice.Data.Gvg;
using Alice.Model.Character;
using Alice.Model.Config;
using Alice.Model.User;
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Guild;

namespace Alice.Model.Guild
{
    public class GuildUserModel
    {

        public GuildUserModel(GuildUserDataModel guildUserDataModel, GuildRoleMstModel guildRoleMstModel, GvgConfigModel gvgConfigModel)
        {
            this.GuildUserDataModel = guildUserDataModel;
            this.GuildRoleMstModel = guildRoleMstModel;
            GvgConfigModel = gvgConfigModel;
        }
        public GuildUserDataModel GuildUserDataModel { get; private set; }
        public GuildRoleMstModel GuildRoleMstModel { get; private set; }
        public GvgConfigModel GvgConfigModel { get; private set; }

		public List<int> RearguardGvgTimeTypeList { get { return GuildModel.ConvertGvgTimeTypeBitToList(GuildUserDataModel.RearguardGvgTimeType, GvgConfigModel.GvgTimetable.Count); } }


        /// <summary>
        /// Stored indexes start at 0 while battleTerm starts at 1, hence the +1: index 0 matches
        /// battleTerm 1. The bit list is rebuilt on each call.
        /// </summary>
        public bool ISRearguardGvgTimeByGvgTimetable(GvgTimetable gvgTimetable) { return RearguardGvgTimeTypeList.Any(battleTermIndex=>battleTermIndex + 1 == gvgTimetable.battleTerm ); }

        public CharacterModel GetCharacterModel()
        {
			return CharacterModelFactory.Instance.CreateByData(GuildUserDataModel.UserId, GuildUserDataModel.CharacterMstId, 0);
        }
        /// <summary>
        /// Requires both a positive GuildDataId and a join time that DateUtil.IsToday accepts.
        /// </summary>
        public bool HasJoinedToday { get { return GuildUserDataModel.GuildDataId > 0 && RenvaNix.Util.DateUtil.IsToday(GuildUserDataModel.JoinTime); } }
    }
}
