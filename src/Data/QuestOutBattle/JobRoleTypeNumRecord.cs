/*
 * For one quest data id, holds an int for each of seven weapon kinds, from instrument to spear.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class JobRoleTypeNumRecord : RecordBase
    {
        public int questDataId { get; set; }

        public int instrument { get; set; }

        public int grimoire { get; set; }

        public int stick { get; set; }

        public int sword { get; set; }

        public int hammer { get; set; }

        public int gun { get; set; }

        public int spear { get; set; }
    }
}
