/*
 * Creates a QuestAreaCharacterPercentModel around a given record. The repository uses it for every
 * row it reads, and the record is stored unchanged.
 */
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// クエスト達成状態を生成するファクトリークラス
    /// </summary>
    public class QuestAreaCharacterPercentModelFactory : AriesSingleton<QuestAreaCharacterPercentModelFactory>
    {
        public QuestAreaCharacterPercentModel Create(QuestAreaCharacterPercentRecord questAreaCharacterPercentRecord)
        {
            return new QuestAreaCharacterPercentModel(questAreaCharacterPercentRecord);
        }
    }
}
