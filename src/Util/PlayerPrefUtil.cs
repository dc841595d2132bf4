/*
 * ResetMedalRefine deletes all six refine keys together, while the date is kept as text under its
 * own key. SetLifeTimeDate writes it in the round-trip "o" format of the invariant culture and
 * GetLifeTimeDate parses it back the same way, so the two must change together. Every write ends
 * with PlayerPrefs.Save, which writes the values to disk at once.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Alice.Util
{
    /// <summary>
    /// Values kept in PlayerPrefs: the medal trade refine toggles and the date the life time
    /// screen was last shown.
    /// </summary>
    public static class PlayerPrefUtil
    {
        /// <summary>
        /// Public so other code can read and write the toggles under these same strings; a key
        /// added here must also be deleted in ResetMedalRefine.
        /// </summary>
        public const string RefineWeaponKey = "MedalTradeRefineWeapon";
        public const string RefineProtectorKey = "MedalTradeRefineProtector";
        public const string RefineMergeMaterialKey = "MedalTradeRefineMergeMaterial";
        public const string RefineEvolutionMaterialKey = "MedalTradeRefineEvolutionMaterial";
        public const string RefineArtKey = "MedalTradeRefineArt";
        public const string RefineOtherItemKey = "MedalTradeRefineOtherItem";

        private const string LifeTimeDateKey = "LifeTimeDate";

        /// <summary>
        /// Clears every medal trade refine toggle.
        /// </summary>
        public static void ResetMedalRefine()
        {
            PlayerPrefs.DeleteKey(RefineWeaponKey);
            PlayerPrefs.DeleteKey(RefineProtectorKey);
            PlayerPrefs.DeleteKey(RefineMergeMaterialKey);
            PlayerPrefs.DeleteKey(RefineEvolutionMaterialKey);
            PlayerPrefs.DeleteKey(RefineArtKey);
            PlayerPrefs.DeleteKey(RefineOtherItemKey);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// DateTime.MinValue when no date was stored.
        /// </summary>
        public static DateTime GetLifeTimeDate()
        {
            var value = PlayerPrefs.GetString(LifeTimeDateKey, string.Empty);
            DateTime date;
            // RoundtripKind keeps the Kind that "o" wrote, so a UTC date comes back as UTC and is
            // not turned into local time.
            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out date))
            {
                return date;
            }
            return DateTime.MinValue;
        }

        public static void SetLifeTimeDate(DateTime date)
        {
            PlayerPrefs.SetString(LifeTimeDateKey, date.ToString("o", CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
        }
    }
}
