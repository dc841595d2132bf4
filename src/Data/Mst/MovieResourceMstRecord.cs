/*
 * Describes one movie resource by name, with a type, a value, a condition, and a start and end
 * time.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    [Serializable]
    public class MovieResourceMstRecord : CachedRecordBase
    {
        public int movieResourceMstId { get; set; }

        public string resourceName { get; set; }

        /// <summary>
        /// isPreDownLoad and canNotDeleteLocal are stored as ints, not bools.
        /// </summary>
        public int isPreDownLoad { get; set; }

        public int type { get; set; }

        public int value { get; set; }

        public int condition { get; set; }

        public int canNotDeleteLocal { get; set; }

        public DateTime startTime { get; set; }

        public DateTime endTime { get; set; }
    }
}
