/*
 * Holds the list of quest maps and picks one by master id or by map group. A group lookup prefers
 * the map matching the user's stored quest level. If that map is missing or not open, it falls
 * back to the Normal level map of the same group.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestLibraryModel {
        public QuestLibraryModel(List<QuestMapModel> questMapList)
        {
            QuestMapList = questMapList;
        }
    
        public List<QuestMapModel> QuestMapList { private set; get; }
    
        /// <summary>
        /// マップマスタIDに一致するマップモデルを取得する
        /// </summary>
        /// <param name="questMapMstId"></param>
        /// <returns></returns>
        public QuestMapModel GetQuestMapModelByQuestMapMstId(int questMapMstId)
        {
            // Returns the first map with that master id, or null if none matches.
            return QuestMapList.Where(model => {
                return model.AliceQuestMapMstModel.QuestMapMstId == questMapMstId;
            }).FirstOrDefault();
        }

        /// <summary>
        /// 狩りタイプごとに対象となるデータを取得する
        /// そのクエスト種別に一致し、かつ、未ロックのデータもしくはデフォルトデータを取得する
        /// </summary>
        public QuestMapModel GetQuestMapModelAsImpulse()
        {
            return GetQuestMapModel(QuestMapGroupType.Impulse);
        }
        
        public QuestMapModel GetQuestMapModelAsHatred()
        {
            return GetQuestMapModel(QuestMapGroupType.Hatred);
        }

        public QuestMapModel GetQuestMapModelAsReal()
        {
            return GetQuestMapModel(QuestMapGroupType.Real);
        }

        private QuestMapModel GetQuestMapModel(QuestMapGroupType questMapGroupType) {
            // Stored user data is read on every call, so a change in the stored level takes effect
            // on the next lookup.
            QuestUserStoredDataModel questUserStoredDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
            QuestMapModel questMapModel = QuestMapList.Where(model =>
            {
                return model.AliceQuestMapMstModel.MapGroup == questMapGroupType && model.AliceQuestMapMstModel.MapGroupLv == questUserStoredDataModel.QuestLevelType;
            }).FirstOrDefault();

            // Only the preferred map is checked for being open. The Normal fallback is returned
            // whether or not it is open, and it can also be null when the group has no Normal map.
            if (questMapModel == null || !questMapModel.QuestMapDataModel.IsOpen)
            {
                questMapModel = QuestMapList.Where(model =>
                {
                    return model.AliceQuestMapMstModel.MapGroup == questMapGroupType && model.AliceQuestMapMstModel.MapGroupLv == QuestLevelType.Normal;
                }).FirstOrDefault();
            }

            return questMapModel;
        }
    }
}
