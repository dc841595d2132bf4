/*
 * Describes one guild in a ranking list: its points, level, win, lose and draw counts, member
 * count and total power, plus the name, image, user id and character of its master. No field is
 * marked as a key.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Ranking
{
    public class GuildRankingDataRecord : RecordBase
    {
        public int guildPoint { get; set; }
        public int guildDataId { get; set; }
        public string guildName { get; set; }
        public int guildLevel { get; set; }
        public int gvgWin { get; set; }
        public int gvgLose { get; set; }
        public int gvgDraw { get; set; }
        public int memberNum { get; set; }
        public string guildMasterName { get; set; }
        public string guildMasterImg { get; set; }
        public int totalPower { get; set; }
        public int guildMasterUserId { get; set; }
        public int guildMasterCharacterMstId { get; set; }
    }
}
