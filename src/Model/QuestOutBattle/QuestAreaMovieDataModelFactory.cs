/*
 * Creates a movie data model from one record and leaves null handling to the model's constructor,
 * which substitutes an empty record.
 */
using Aries.Common;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestAreaMovieDataModelFactory : AriesSingleton<QuestAreaMovieDataModelFactory>
    {
        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestAreaMovieDataModel Create(QuestAreaMovieDataRecord questAreaMovieDataRecord)
        {
            QuestAreaMovieDataModel model = new QuestAreaMovieDataModel(questAreaMovieDataRecord);
            return model;
        }
    }
}
