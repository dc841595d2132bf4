/*
 * Movie patterns, each with an explicit value from 0 to 13, so reordering members does not change
 * the number any one maps to.
 */
namespace Alice.Controller.Tutorial
{
    /// <summary> Movieのパターン</summary>
    public enum MoviePattern
    {
        /// <summary>
        /// An unassigned MoviePattern field defaults to 0, which is none.
        /// </summary>
        none    = 0,
        pattern1= 1,
        pattern2= 2,
        GvGTutorialOP1 = 3,
        GvGTutorialOP2 = 4,
        GvGTutorialMovie1 = 5,
        GvGTutorialMovie2 = 6,
        GvGTutorialMovie3 = 7,
        GvGTutorialMovie4 = 8,
        GvGWinMovie = 9,
        QuestHatredMovie = 10,
        QuestRealMovie = 11,
        QuestRealIntroductionMovie = 12,
        QuestResultReal0410Movie = 13,
    }
}
