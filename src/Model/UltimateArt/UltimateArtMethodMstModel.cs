/*
 * Read-only view over one ultimate-art method master record. Each property returns the matching
 * field of the wrapped record as it stands, with no conversion, validation or caching.
 */
using System;

namespace Alice.Model.UltimateArt
{
    public class UltimateArtMethodMstModel
    {
        /// <summary>
        /// This is the record the factory supplies. The model never replaces or changes it, so each
        /// getter reads the record's current field at the moment it is called.
        /// </summary>
        private Alice.Data.Mst.UltimateArtMethodMstRecord ultimateArtMethodMstRecord;
        
        public UltimateArtMethodMstModel(Alice.Data.Mst.UltimateArtMethodMstRecord ultimateArtMethodMstRecord)
        {
            this.ultimateArtMethodMstRecord = ultimateArtMethodMstRecord;
        }

        public int UltimateArtMethodMstId 
        {
            get { return ultimateArtMethodMstRecord.ultimateArtMethodMstId; }
        }


        public int MethodTypeId 
        {
            get { return ultimateArtMethodMstRecord.methodTypeId; }
        }

        public int Element1 
        {
            get { return ultimateArtMethodMstRecord.element1; }
        }

        public int Element2 
        {
            get { return ultimateArtMethodMstRecord.element2; }
        }

        public int Element3 
        {
            get { return ultimateArtMethodMstRecord.element3; }
        }

        public int NeedCount 
        {
            get { return ultimateArtMethodMstRecord.needCount; }
        }

        public string Description 
        {
            get { return ultimateArtMethodMstRecord.description; }
        }

        public System.DateTime StartTime 
        {
            get { return ultimateArtMethodMstRecord.startTime; }
        }

        public System.DateTime EndTime 
        {
            get { return ultimateArtMethodMstRecord.endTime; }
        }
    }
}
