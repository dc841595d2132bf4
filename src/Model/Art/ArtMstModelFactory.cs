/*
 * Singleton that wraps an ArtMstRecord, null included, in a new ArtMstModel on each call.
 */
using Alice.Data.Mst;

namespace Alice.Model.Art
{
    public class ArtMstModelFactory : Aries.Common.AriesSingleton<Alice.Model.Art.ArtMstModelFactory>
    {
        public ArtMstModel Create(ArtMstRecord artMstRecord)
        {
            return new ArtMstModel(artMstRecord);
        }
    }
}
