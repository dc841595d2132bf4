/*
 * Wraps a movie resource record in a new model with no null check, and each call returns a
 * separate instance.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Mst
{
    public class MovieResourceMstModelFactory : AriesSingleton<MovieResourceMstModelFactory>
    {

        public MovieResourceMstModel Create(MovieResourceMstRecord movieResourceMstRecord)
        {
            return new MovieResourceMstModel(movieResourceMstRecord);
        }
    }
}
