using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    /// <summary>
    /// Flags for which area movies can be shown.
    /// </summary>
    public class QuestAreaMovieDataRecord : RecordBase
    {
        public bool canShowNoticeMovie { get; set; }

        public bool canShowIntroductionMovie { get; set; }
    }
}
