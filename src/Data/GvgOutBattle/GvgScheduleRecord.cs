/*
 * One guild battle slot in the schedule: the time window including reserve days, the guild battle
 * id, both guilds' ids, names and points, participation and party sequence, then flags that decide
 * whether to move to the post-battle screen.
 */
using System;

namespace Alice.Data.GvgOutBattle
{
    public class GvgScheduleRecord
    {
        public DateTime battleStartTime; //予備日を含めたギルド頂上決戦開始時刻
        public DateTime battleEndTime; //予備日を含めたギルド頂上決戦終了時刻
        public int gvgDataId; //GVG_ID
        public int guildDataIdA; // ギルド対戦一覧画面で使用
        public int guildDataIdB; // ギルド対戦一覧画面で使用
        public string guildDataNameA; // ギルド対戦一覧画面で使用
        public string guildDataNameB; // ギルド対戦一覧画面で使用
        public int totalGuildPointA;
        public int totalGuildPointB;
        /// <summary>
        /// An int here, while GvgEventSelectionScheduleRecord holds the same flag as bool.
        /// </summary>
        public int isParticipating;
        public int partySequence;
        // ここから先は、終戦後画面へ遷移するか判定するためのフラグやで
        public bool isEndBattle; //現在決着がついているかどうか
        public bool isMatchingFinished; //攻防切替で、戦況画面用のデータを作成し終わっているかどうか
    }
}
