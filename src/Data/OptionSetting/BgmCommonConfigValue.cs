/*
 * Reads and writes one BGM index, stored for all users through the Kvs singleton. The index starts
 * at 0 for a new instance.
 */
using Aries.Common;
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.OptionSetting
{
    [Serializable, Dump]
    public class BgmCommonConfigValue : StoredValueBase
    {
        public int bgmCommonIndex;

        public BgmCommonConfigValue()
        {
            bgmCommonIndex = 0;
        }

        public static BgmCommonConfigValue GetBgmCommonConfigValue()
        {
            BgmCommonConfigValue bgmCommonConfigValue = AriesSingleton<Kvs>.Instance.GetDataSyncForAllUser<BgmCommonConfigValue>();
            // When nothing is stored yet, a new instance with index 0 is returned but not saved.
            // It persists only once SetBgmCommonConfigValue is called.
            if (bgmCommonConfigValue == null)
            {
                bgmCommonConfigValue = new BgmCommonConfigValue();
            }
            return bgmCommonConfigValue;
        }

        public static void SetBgmCommonConfigValue(BgmCommonConfigValue bgmCommonConfigValue)
        {
            AriesSingleton<Kvs>.Instance.SetDataRecursiveForAllUser(bgmCommonConfigValue);
        }
    }
}
