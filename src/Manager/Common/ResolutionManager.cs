/*
 * Scales the rendering resolution on iOS and on every non-desktop platform to a long-side cap
 * chosen by the energy mode, keeping the aspect ratio of the screen size saved at startup.
 * SaveOriginalResolution must run before SetResolution or GetCorrectionValue, because the saved
 * long side is the divisor in both and is also the High mode's cap. Desktop players are left at
 * their current size. GetCorrectionValue turns the same cap into a value derived from the original
 * long side, the scale factor and the fixed divisor of 32.
 */
using System;
using UnityEngine;

namespace Alice.Manager.Common
{
	[Serializable]
	[Dump]
	public class ResolutionManager
	{
        private static int AndroidMaxSize = 1280;
        private static int iOSMaxSize = 1334;
        private const float magicNum = 32f;
		private static int originalWidth;
		private static int originalHeight;
		private static int originalMaxSize;
		/// <summary>
		/// Ratio of the cap to the new long side; it is set only when the resolution actually
		/// changes.
		/// </summary>
		public static float resolutionScale = 1.0f;

		public static void SaveOriginalResolution()
		{
			ResolutionManager.originalWidth = Screen.width;
			ResolutionManager.originalHeight = Screen.height;
			ResolutionManager.originalMaxSize = Math.Max(ResolutionManager.originalWidth, ResolutionManager.originalHeight);
			Debug.LogWarning("originalMaxSize : " + ResolutionManager.originalMaxSize);
		}

		/// <summary>
		/// With no argument, the user's saved energy mode is used. For example, on iOS in Medium
		/// mode with a saved 2436x1125 screen, the cap is 1334. Width becomes 2436*1334/2436 = 1334
		/// and height becomes 1125*1334/2436 = 616 after integer division, so scale is 1334/1334 =
		/// 1.
		/// </summary>
		public static void SetResolution(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode? energyMode = null)
		{
			int width = Screen.width;
			int height = Screen.height;
			int currentMaxSize = Math.Max(width, height);
            Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode selectedEnergyMode;
			if (!energyMode.HasValue)
			{
				selectedEnergyMode = Alice.Data.OptionSetting.EnergyModeConfigValue.GetEnergyModeConfigValue().currentEnergyMode;
			}
			else
			{
				selectedEnergyMode = energyMode.Value;
			}
			switch (Application.platform)
			{
			case RuntimePlatform.OSXPlayer:
			case RuntimePlatform.WindowsPlayer:
			case RuntimePlatform.LinuxPlayer:
				break;
			case RuntimePlatform.IPhonePlayer:
				ResolutionManager.iOSMaxSize = ResolutionManager.getiOSMaxSize(selectedEnergyMode);
				// A cap of 0 can only come from High mode before SaveOriginalResolution has stored
				// a size, and in that case the resolution is left untouched.
				if (ResolutionManager.iOSMaxSize == 0)
				{
					break;
				}
				// When the cap already equals the current long side, the current width and height
				// are reapplied unchanged.
				if (ResolutionManager.iOSMaxSize != currentMaxSize)
				{
					width = ResolutionManager.originalWidth * ResolutionManager.iOSMaxSize / ResolutionManager.originalMaxSize;
					height = ResolutionManager.originalHeight * ResolutionManager.iOSMaxSize / ResolutionManager.originalMaxSize;
					ResolutionManager.resolutionScale = (float)ResolutionManager.iOSMaxSize / Math.Max(width, height);
				}
				Screen.SetResolution(width, height, true);
				break;
			default:
				// The default branch covers Android and any other platform not listed above.
				ResolutionManager.AndroidMaxSize = ResolutionManager.getAndroidMaxSize(selectedEnergyMode);
				if (ResolutionManager.AndroidMaxSize == 0)
				{
					break;
				}
				if (ResolutionManager.AndroidMaxSize != currentMaxSize)
				{
					width = ResolutionManager.originalWidth * ResolutionManager.AndroidMaxSize / ResolutionManager.originalMaxSize;
					height = ResolutionManager.originalHeight * ResolutionManager.AndroidMaxSize / ResolutionManager.originalMaxSize;
					ResolutionManager.resolutionScale = (float)ResolutionManager.AndroidMaxSize / Math.Max(width, height);
				}
				Screen.SetResolution(width, height, true);
				break;
			}
			Debug.LogWarning(string.Concat(new object[]
			{
				"W : ",
				width,
				"   H : ",
				height
			}));
		}

		/// <summary>
		/// Low and Medium use fixed long-side caps, High keeps the saved original long side, and
		/// unknown modes fall back to the Medium cap. The Android variant below follows the same
		/// pattern.
		/// </summary>
		private static int getiOSMaxSize(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode mode)
		{
			int maxSize = 0;
			switch (mode)
			{
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.Low:
				maxSize = 860;
				break;
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.Medium:
				maxSize = 1334;
				break;
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.High:
				maxSize = ResolutionManager.originalMaxSize;
				break;
			default:
				maxSize = 1334;
				break;
			}
			Debug.LogWarning("resolutionSize : " + maxSize);
			return maxSize;
		}

		private static int getAndroidMaxSize(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode mode)
		{
			int maxSize = 0;
			switch (mode)
			{
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.Low:
				maxSize = 860;
				break;
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.Medium:
				maxSize = 1280;
				break;
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.High:
				maxSize = ResolutionManager.originalMaxSize;
				break;
			default:
				maxSize = 1280;
				break;
			}
			Debug.LogWarning("resolutionSize : " + maxSize);
			return maxSize;
		}

		/// <summary>
		/// Returns the cap divided by the saved long side, or 0 on desktop or when the cap is 0.
		/// </summary>
		private static float GetMagnification(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode currentEnergyMode)
		{
			float maxSize = 0f;
			switch (Application.platform)
			{
			case RuntimePlatform.OSXPlayer:
			case RuntimePlatform.WindowsPlayer:
			case RuntimePlatform.LinuxPlayer:
				return 0f;
			case RuntimePlatform.IPhonePlayer:
				maxSize = ResolutionManager.getiOSMaxSize(currentEnergyMode);
				break;
			default:
				maxSize = ResolutionManager.getAndroidMaxSize(currentEnergyMode);
				break;
			}
			if (maxSize == 0f)
			{
				return maxSize;
			}
			return maxSize / ResolutionManager.originalMaxSize;
		}

		/// <summary>
		/// Returns 0 when no scaling applies: on desktop, when no size has been saved, or when the
		/// cap equals the original long side. For example, Android Low with a saved long side of
		/// 1920 gives a magnification of 860/1920 ≈ 0.448, so the result is 1920 / 0.448 / 32 ≈
		/// 134.
		/// </summary>
		public static float GetCorrectionValue(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode currentEnergyMode)
		{
			float magnification = ResolutionManager.GetMagnification(currentEnergyMode);
			if (magnification == 0f || magnification == 1f)
			{
				return 0f;
			}
			return ResolutionManager.originalMaxSize / magnification / ResolutionManager.magicNum;
		}
	}
}
