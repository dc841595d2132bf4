/*
 * Exposes two movie flags from a movie data record, replacing a null record with a new empty one
 * so the getters never dereference null.
 */
using Alice.Data.QuestOutBattle;


namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// QuestAreaMovieDataModel
    /// </summary>
    public class QuestAreaMovieDataModel
    {
        private QuestAreaMovieDataRecord questAreaMovieDataRecord;

        public QuestAreaMovieDataModel(QuestAreaMovieDataRecord questAreaMovieDataRecord)
        {
            if (questAreaMovieDataRecord == null)
            {
                questAreaMovieDataRecord = new QuestAreaMovieDataRecord();
            }
            // From here on the field is never null, since the constructor is its only writer.
            this.questAreaMovieDataRecord = questAreaMovieDataRecord;
        }

        public bool CanShowNoticeMovie
        {
            get
            {
                return questAreaMovieDataRecord.canShowNoticeMovie;
            }
        }

        public bool CanShowIntroductionMovie
        {
            get
            {
                return questAreaMovieDataRecord.canShowIntroductionMovie;
            }
        }
    }
}
