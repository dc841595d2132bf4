/*
 * One entry of a guild battle's action history, with the acting user, readable text and time of
 * the action.
 */
using System;

namespace Alice.Data.GvgOutBattle
{
    public class GvgBattleHistoryRecord
    {
        public int gvgDataId;
        public int guildDataId; //発生元ギルドデータID
        public int gvgHistoryId; //GVGの戦闘行動履歴ID
        public bool isOwnGuild;
        public int userId;
        public string userName;
        public string readableText;
        public DateTime actTime;
    }
}
