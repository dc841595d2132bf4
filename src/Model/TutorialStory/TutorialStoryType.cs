/*
 * Tells a full tutorial (1) from a mini tutorial (2), and 0 matches neither.
 */
namespace Alice.Model.TutorialStory
{
    public enum TutorialStoryType
    {
        Tutorial = 1,       // チュートリアル
        MiniTutorial = 2,   // ミニチュートリアル
    }
}
