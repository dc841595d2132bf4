/*
 * Builds UltimateArtMethodMstModel instances for the repository. Each record is passed straight to
 * the constructor, with no null check.
 */
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.UltimateArt
{
    public class UltimateArtMethodMstModelFactory : AriesSingleton<UltimateArtMethodMstModelFactory>
    {
        public UltimateArtMethodMstModel Create(Alice.Data.Mst.UltimateArtMethodMstRecord ultimateArtMethodMstRecord)
        {
            return new UltimateArtMethodMstModel(ultimateArtMethodMstRecord);
        }
    }
}
