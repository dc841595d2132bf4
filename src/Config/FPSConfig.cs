/*
 * Persistent singleton that, on Awake, reads the saved energy mode setting and sets Unity's global
 * target frame rate from it, then logs the resulting rate as a warning.
 */
using Alice.Data.OptionSetting;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Config
{
	public class FPSConfig : SingletonMonoBehaviour<FPSConfig>
    {
		EnergyModeConfigValue energyModeConfigValue;

		public FPSConfig () {
		}

		void Awake () {
			// A second copy destroys its own GameObject, so only the Instance is kept alive across
			// scene loads.
			if (this != Instance) {
				Destroy (gameObject);
			} else {
				DontDestroyOnLoad (gameObject);
			}
			SetFPS ();
		}

		/// <summary>
		/// Public and re-reads the stored setting on every call, so calling it again applies a
		/// changed energy mode.
		/// </summary>
		public void SetFPS () {
			energyModeConfigValue = EnergyModeConfigValue.GetEnergyModeConfigValue ();
			Application.targetFrameRate = EnergyModeConfigValue.GetFPS (energyModeConfigValue.currentEnergyMode);
			Debug.LogWarning ("FPS : " + Application.targetFrameRate);
		}
    }
}
