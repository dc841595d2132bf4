/*
 * Wraps a tutorial story master record in a model, passing the record through as given.
 */
using Aries.Common;

using Alice.Data.Mst;

namespace Alice.Model.TutorialStory
{
    public class TutorialStoryMstModelFactory : AriesSingleton<TutorialStoryMstModelFactory>
    {
        public TutorialStoryMstModelFactory()
        {
        }

        public TutorialStoryMstModel Create(TutorialStoryMstRecord tutorialStoryMstRecord)
        {
            return new TutorialStoryMstModel(tutorialStoryMstRecord);
        }
    }
}
