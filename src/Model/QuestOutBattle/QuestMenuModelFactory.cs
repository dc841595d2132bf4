/*
 * Singleton factory that wraps a QuestAttentionDataModel in a QuestMenuModel, passing the argument
 * through with no lookup or check.
 */
using UnityEngine;
using Aries.Common;
using Boomlagoon.JSON;
using Alice.Data.QuestOutBattle;
using Alice.Data.Mst;

namespace Alice.Model.QuestOutBattle
{
    public class QuestMenuModelFactory : AriesSingleton<QuestMenuModelFactory>
    {
        public QuestMenuModel Create(QuestAttentionDataModel questAttentionDataModel)
        {
            return new QuestMenuModel(questAttentionDataModel);
        }
    }
}
