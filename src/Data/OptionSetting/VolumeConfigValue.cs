/*
 * Keeps the BGM, SE and voice volumes in the Kvs store shared by all users. Defaults come from the
 * SoundManager singleton.
 */
using Aries.Common;
using System;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;
using RenvaNix.Manager.Sound;

namespace Alice.Data.OptionSetting
{
    [Serializable, Dump]
    public class VolumeConfigValue : StoredValueBase
    {
        public float bgmVolume;

        public float seVolume;

        public float voiceVolume;

        public VolumeConfigValue()
        {
            // Each default is read from SoundManager.Instance at construction time. A later change
            // to those defaults does not alter an instance already built.
            bgmVolume = SingletonMonoBehaviour<SoundManager>.Instance.DefaultBgmVolume;
            seVolume = SingletonMonoBehaviour<SoundManager>.Instance.DefaultSeVolume;
            voiceVolume = SingletonMonoBehaviour<SoundManager>.Instance.DefaultVoiceVolume;
        }

        public static VolumeConfigValue GetVolumeConfigValue()
        {
            VolumeConfigValue volumeConfigValue = AriesSingleton<Kvs>.Instance.GetDataSyncForAllUser<VolumeConfigValue>();
            // A fresh default is returned here without being saved. Only SetVolumeConfigValue
            // writes to the store.
            if (volumeConfigValue == null)
            {
                volumeConfigValue = new VolumeConfigValue();
            }
            return volumeConfigValue;
        }

        public static void SetVolumeConfigValue(VolumeConfigValue volumeConfigValue)
        {
            AriesSingleton<Kvs>.Instance.SetDataRecursiveForAllUser(volumeConfigValue);
        }
    }
}
