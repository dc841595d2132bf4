/*
 * Reads movie resource master rows from local storage, wraps each one through the factory, and
 * returns either all of them or only those whose pre-download flag is 0.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Mst
{
    public class MovieResourceMstModelRepository : AriesSingleton<MovieResourceMstModelRepository>
    {
        public List<MovieResourceMstModel> GetAll()
        {
            var res = Rdb.Instance.GetDataSync<MovieResourceMstRecord>();
            return res
                .Select(rec => (MovieResourceMstModelFactory.Instance.Create(rec))).ToList();

        }

        public List<MovieResourceMstModel> GetIsNotPreDownloadMovieResourceMstList()
        {
            // Any nonzero flag, such as 1 or 2, excludes the row.
            var list = GetAll().Where(model => (model.IsPreDownLoad == 0)).ToList();
            return list;
        }
    }
}
