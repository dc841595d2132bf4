/*
 * Builds a TipsMstModel around a given record; the repository reaches it through
 * AriesSingleton<TipsMstModelFactory>.Instance.
 */
using Aries.Common;

using Alice.Data.Mst;

namespace Alice.Model.Mst
{
    public class TipsMstModelFactory : AriesSingleton<TipsMstModelFactory>
    {
        public TipsMstModelFactory()
        {
        }

        public TipsMstModel Create(TipsMstRecord tipsMstRecord)
        {
            return new TipsMstModel(tipsMstRecord);
        }
    }
}
