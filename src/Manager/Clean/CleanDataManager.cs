/*
 * Holds four cleanup data values on one shared instance. Clear drops all of them, while ClearWave
 * drops only the wave data and wave gain, so the general and main data stay set.
 */
using Alice.Data.Clean;
using Aries.Common;
using RenvaNix.Core.Common;

namespace Alice.Manager.Clean
{
    public class CleanDataManager : AriesSingleton<CleanDataManager>
    {
        public void Clear()
        {
            CleanGeneral = null;
            CleanData = null;
            CleanWaveData = null;
            CleanWaveGainData = null;
        }

        public void ClearWave()
        {
            CleanWaveData = null;
            CleanWaveGainData = null;
        }

        public CleanGeneralValue CleanGeneral = null;
        public CleanDataValue CleanData = null;
        public CleanWaveDataValue CleanWaveData = null;
        public CleanWaveGainDataValue CleanWaveGainData = null;
    }
}
