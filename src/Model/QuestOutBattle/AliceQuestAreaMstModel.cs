/*
 * Gives read-only access to one quest area master record. It exposes the record's ids, display
 * name and description, asset bundle and background resource names, sound cue sheet, cue and BGM
 * names, a coming-soon flag and the creation time. Every property reads the record field directly
 * with no conversion or default, so empty or null strings come through as stored.
 */
using System;

using Alice.Data.Mst;

namespace Alice.Model.QuestOutBattle
{
    [Dump]
    public class AliceQuestAreaMstModel
    {
        private AliceQuestAreaMstRecord aliceQuestAreaMstRecord;

        public AliceQuestAreaMstModel(AliceQuestAreaMstRecord record)
        {
            this.aliceQuestAreaMstRecord = record;
        }

        public int QuestAreaMstId { get { return aliceQuestAreaMstRecord.questAreaMstId; } }
        public int QuestMapMstId { get { return aliceQuestAreaMstRecord.questMapMstId; } }
        public string Name { get { return aliceQuestAreaMstRecord.name; } }

        public string AssetBundleName { get { return aliceQuestAreaMstRecord.assetBundleName; } }
        public string BgResourceName { get { return aliceQuestAreaMstRecord.bgResourceName; } }

        public string CueSheetName { get { return aliceQuestAreaMstRecord.cueSheetName; } }
        public string CueName { get { return aliceQuestAreaMstRecord.cueName; } }
        public string Bgm { get { return aliceQuestAreaMstRecord.bgm; } }

        public string Description {
            get { return aliceQuestAreaMstRecord.description; }
        }
        
        public bool IsComingSoon { get { return aliceQuestAreaMstRecord.isComingSoon; } }

        public DateTime CreatedTime { get { return aliceQuestAreaMstRecord.createdTime; } }
    }
}
