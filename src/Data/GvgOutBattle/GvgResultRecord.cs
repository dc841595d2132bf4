/*
 * Result summary of one guild battle from the user's side. It holds each guild's id, name, total
 * point and combo count, one ranked user per guild with rank number and guild point, plus battle
 * count, time window, party sequence and schedule number.
 */
using System;

namespace Alice.Data.GvgOutBattle
{
    public class GvgResultRecord
    {
        public int gvgDataId;
        public int selfGuildDataId;
        public string selfGuildName;
        public int selfTotalGuildPoint;
        public int selfComboCount;
        public int enemyGuildDataId;
        public string enemyGuildName;
        public int enemyTotalGuildPoint;
        public int enemyComboCount;
        public int selfRankUserId;
        public string selfRankUserName;
        public int selfRankNum;
        public int selfRankGuildPoint;
        public int enemyRankUserId;
        public string enemyRankUserName;
        public int enemyRankNum;
        public int enemyRankGuildPoint;
        public int battleCount;
        public System.DateTime battleStartTime;
        public System.DateTime battleEndTime;
        public int partySequence;
        public int scheduleNo;
    }
}
