/*
 * Maps a power-saving mode to a frame rate and keeps the chosen mode in the Kvs store shared by
 * all users. GetEnergyModeConfigValue loads the stored value; when none exists, it creates a
 * Medium default and saves it. GetFPS turns a mode into a frame rate.
 */
using Aries.Common;
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.OptionSetting
{
    [Serializable, Dump]
    public class EnergyModeConfigValue : StoredValueBase
    {
        public enum EnergyMode
        {
            Low,
            Medium,
            High
        }

        private const int lowEnergyModeFPS = 30;

        private const int mediumEnergyModeFPS = 40;

        private const int highEnergyModeFPS = 60;

        private const int iOSDefaultFPS = 40;

        private const int androidDefaultFPS = 40;

        /// <summary>
        /// Set once when the class is first initialised. Each constructor call copies it, so every
        /// new instance starts in Medium.
        /// </summary>
        public static readonly EnergyModeConfigValue.EnergyMode defaultEnergyMode = GetDefaultEnergyMode();

        public EnergyModeConfigValue.EnergyMode currentEnergyMode;

        public EnergyModeConfigValue()
        {
            currentEnergyMode = defaultEnergyMode;
        }

        /// <summary>
        /// Example: Low gives 30, Medium gives 40 and High gives 60.
        /// </summary>
        public static int GetFPS(EnergyModeConfigValue.EnergyMode mode)
        {
            switch (mode)
            {
                case EnergyModeConfigValue.EnergyMode.Low:
                    return EnergyModeConfigValue.lowEnergyModeFPS;
                case EnergyModeConfigValue.EnergyMode.Medium:
                    return EnergyModeConfigValue.mediumEnergyModeFPS;
                case EnergyModeConfigValue.EnergyMode.High:
                    return EnergyModeConfigValue.highEnergyModeFPS;
                // A value outside the three members, such as (EnergyMode)5 cast from stored data,
                // logs a warning and falls back to 40 from GetDefaultFPS.
                default:
                    Debug.LogWarning("不明の省エネモード : " + mode);
                    return GetDefaultFPS();
            }
        }

        private static EnergyModeConfigValue.EnergyMode GetDefaultEnergyMode()
        {
            return EnergyModeConfigValue.EnergyMode.Medium;
        }

        private static int GetDefaultFPS()
        {
            return 40;
        }

        public static EnergyModeConfigValue GetEnergyModeConfigValue()
        {
            EnergyModeConfigValue energyModeConfigValue = AriesSingleton<Kvs>.Instance.GetDataSyncForAllUser<EnergyModeConfigValue>();
            // Unlike the BGM and volume getters, this getter saves a missing value at once. If
            // saving throws, the error is logged and the unsaved Medium default is still returned.
            if (energyModeConfigValue == null)
            {
                energyModeConfigValue = new EnergyModeConfigValue();
                try
                {
                    SetEnergyModeConfigValue(energyModeConfigValue);
                }
                catch (Exception ex)
                {
                    Debug.LogError(" GetEnergyModeConfigValue error:" + ex.Message);
                }
            }
            return energyModeConfigValue;
        }

        public static void SetEnergyModeConfigValue(EnergyModeConfigValue energyModeConfigValue)
        {
            AriesSingleton<Kvs>.Instance.SetDataRecursiveForAllUser(energyModeConfigValue);
        }
    }
}
