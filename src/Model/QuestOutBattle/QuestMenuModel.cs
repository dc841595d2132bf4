/*
 * Holds the quest attention data for the quest menu, and only the constructor sets it.
 */
using UnityEngine;
namespace Alice.Model.QuestOutBattle
{
    public class QuestMenuModel
    {
        public QuestAttentionDataModel QuestAttentionDataModel { get; private set; }

        public QuestMenuModel(QuestAttentionDataModel questAttentionDataModel)
        {
            QuestAttentionDataModel = questAttentionDataModel;
        }
    }
}
