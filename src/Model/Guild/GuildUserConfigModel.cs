/*
 * Combines a user's stored guild config with the GvG and guild config so screens can read the
 * config as lists. The stored rearguard and action values are bit fields. On every access, the two
 * list properties hand them to GuildModel converters along with the timetable size or the action
 * type count.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Guild;
using Alice.Model.Config;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildUserConfigModel
    {
        public GuildUserConfigModel(GuildUserConfigDataModel guildUserConfigDataModel, GvgConfigModel gvgConfigModel, GuildConfigModel guildConfigModel)
        {
            GuildUserConfigDataModel = guildUserConfigDataModel;
            this.GvgConfigModel = gvgConfigModel;
            GuildConfigModel = guildConfigModel;
        }
        public GuildUserConfigDataModel GuildUserConfigDataModel { get; private set; }
        public GvgConfigModel GvgConfigModel { get; private set; }
        public GuildConfigModel GuildConfigModel { get; private set; }


        /// <summary>
        /// Any positive stored value counts as wanting rearguard; zero or a negative value does
        /// not.
        /// </summary>
        public bool IsRearguardHope { get { return GuildUserConfigDataModel.RearguardGvgTimeType > 0; } }

        /// <summary>
        /// When true, builds every timetable index: three timetable entries give [0, 1, 2]. When
        /// false, returns an empty array.
        /// </summary>
        public int[] ConvertIsRearguardHopeToGvgTimeTypeArray(bool isRearguardHope)
        {
            var result = new List<int>();
            if (isRearguardHope)
            {
                for (var i = 0; i < GvgConfigModel.GvgTimetable.Count; i++)
                {
                    result.Add(i);
                }
            }
            return result.ToArray();
        }
        public List<int> RearguardGvgTimeTypeList { get { return GuildModel.ConvertGvgTimeTypeBitToList(GuildUserConfigDataModel.RearguardGvgTimeType, GvgConfigModel.GvgTimetable.Count); } }
        public List<int> InvitationActionTypeList { get { return GuildModel.ConvertTypeBitToList(GuildUserConfigDataModel.InvitationActionType, GuildConfigModel.InvitationActionTypeList.Count); } }
    }
}
