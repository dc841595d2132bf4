/*
 * Wraps a QuestAreaPercentRecord in a QuestAreaDataModel without changing it.
 * QuestAreaDataModelRepository calls it once for each record it reads.
 */
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// クエストエリアの各Modelを生成するFactoryクラス
    /// </summary>
    public class QuestAreaDataModelFactory : AriesSingleton<QuestAreaDataModelFactory>
    {
        public QuestAreaDataModel Create(QuestAreaPercentRecord questAreaPercentRecord)
        {
            return new QuestAreaDataModel(questAreaPercentRecord);
        }
    }
}
