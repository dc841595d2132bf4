/*
 * Read-only view of one stored map record that exposes its map master id and whether the map is
 * shown.
 */
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    [Dump]
    public class QuestMapDataModel
    {
        private MapListRecord mapListRecord;
    
        public QuestMapDataModel(MapListRecord mapListRecord)
        {
            this.mapListRecord = mapListRecord;
        }
    
        /// <summary>
        /// クエストマップマスタID
        /// </summary>
        public int QuestMapMstId { get { return mapListRecord.questMapMstId; } }
    
        /// <summary>
        /// マップが開かれているかどうか
        /// </summary>
        public bool IsOpen { get { return mapListRecord.isView; } }
    }
}
