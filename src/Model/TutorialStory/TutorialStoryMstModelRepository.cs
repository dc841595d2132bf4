/*
 * Loads tutorial story master records from the local Rdb store, keeps those of one story type and
 * wraps them as models.
 */
using System.Collections.Generic;
using System.Linq;

using Aries.Common;

using RenvaNix.Core.Local;

using Alice.Data.Mst;

namespace Alice.Model.TutorialStory
{
    public class TutorialStoryMstModelRepository : AriesSingleton<TutorialStoryMstModelRepository>
    {
        public TutorialStoryMstModelRepository()
        {

        }

        public List<TutorialStoryMstModel> GetTutorialStoryMstModelListByTutorialStoryType(TutorialStoryType tutorialStoryType)
        {
            // The enum is compared by its integer value. Store order is kept, and an empty list
            // comes back when no record matches.
            var tutorialStoryMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<TutorialStoryMstRecord>().Where(mst => mst.type == (int)tutorialStoryType).ToList();
            return tutorialStoryMstRecordList.Select(mst => AriesSingleton<TutorialStoryMstModelFactory>.Instance.Create(mst)).ToList();
        }
    }
}
