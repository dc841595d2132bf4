/*
 * Read-only wrapper over one movie resource master record; each property reads the matching record
 * field when it is accessed, so the model keeps no copy of its own.
 */
using System;
using Alice.Data.Mst;

namespace Alice.Model.Mst
{
    public class MovieResourceMstModel
    {
        /// <summary>
        /// The constructor sets this once, and every getter dereferences it, so a model built from
        /// a null record throws on its first property access.
        /// </summary>
        private MovieResourceMstRecord movieResourceMstRecord;

        public MovieResourceMstModel(MovieResourceMstRecord movieResourceMstRecord)
        {
            this.movieResourceMstRecord = movieResourceMstRecord;
        }

        public int MovieResourceMstId
        {
            get { return movieResourceMstRecord.movieResourceMstId; }
        }

        public string ResourceName
        {
            get { return movieResourceMstRecord.resourceName; }
        }

        /// <summary>
        /// This is an int flag, not a bool; the repository treats exactly 0 as not pre-downloaded.
        /// </summary>
        public int IsPreDownLoad
        {
            get { return movieResourceMstRecord.isPreDownLoad; }
        }

        public int Type
        {
            get { return movieResourceMstRecord.type; }
        }

        public int Value
        {
            get { return movieResourceMstRecord.value; }
        }

        public int Condition
        {
            get { return movieResourceMstRecord.condition; }
        }

        public int CanNotDeleteLocal
        {
            get { return movieResourceMstRecord.canNotDeleteLocal; }
        }

        public DateTime StartTime
        {
            get { return movieResourceMstRecord.startTime; }
        }

        public DateTime EndTime
        {
            get { return movieResourceMstRecord.endTime; }
        }
    }
}
