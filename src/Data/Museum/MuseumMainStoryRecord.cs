/*
 * Holds a list of quest stage ids in one array property, which stays null until it is set.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Museum
{
    public class MuseumMainStoryRecord : RecordBase
    {
        public int[] questStageMstIds { get; set; }
    }
}
