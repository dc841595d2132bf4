using System;
using UnityEngine;

namespace Alice.Manager.Common
{
	/// <summary>
	/// Lowers the render resolution to match the energy mode. The result is scaled from the size
	/// saved at startup, not from the current screen size.
	/// </summary>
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
		public static float resolutionScale = 1.0f;

		/// <summary>
		/// Must run before SetResolution and GetCorrectionValue. Until it runs, originalMaxSize is
		/// 0, and both divide by it.
		/// </summary>
		public static void SaveOriginalResolution()
		{
			ResolutionManager.originalWidth = Screen.width;
			ResolutionManager.originalHeight = Screen.height;
			ResolutionManager.originalMaxSize = Math.Max(ResolutionManager.originalWidth, ResolutionManager.originalHeight);
			Debug.LogWarning("originalMaxSize : " + ResolutionManager.originalMaxSize);
		}

		public static void SetResolution(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode? energyMode = null)
		{
			int num = Screen.width;
			int num2 = Screen.height;
			// The current long side is compared with the target, so a screen already at the target
			// size keeps its dimensions unchanged.
			int num3 = Math.Max(num, num2);
            Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode energyMode2;
			if (!energyMode.HasValue)
			{
				energyMode2 = Alice.Data.OptionSetting.EnergyModeConfigValue.GetEnergyModeConfigValue().currentEnergyMode;
			}
			else
			{
				energyMode2 = energyMode.Value;
			}
			switch (Application.platform)
			{
			case RuntimePlatform.OSXPlayer:
			case RuntimePlatform.WindowsPlayer:
			case RuntimePlatform.LinuxPlayer:
				break;
			case RuntimePlatform.IPhonePlayer:
				// Overwrites the static field. It keeps the last chosen target size, not a fixed
				// platform maximum.
				ResolutionManager.iOSMaxSize = ResolutionManager.getiOSMaxSize(energyMode2);
				if (ResolutionManager.iOSMaxSize == 0)
				{
					break;
				}
				if (ResolutionManager.iOSMaxSize != num3)
				{
					// Multiplying before dividing keeps precision with integer math. Example:
					// 1080x1920 at target 1334 gives 1080*1334/1920 = 750 and 1334.
					num = ResolutionManager.originalWidth * ResolutionManager.iOSMaxSize / ResolutionManager.originalMaxSize;
					num2 = ResolutionManager.originalHeight * ResolutionManager.iOSMaxSize / ResolutionManager.originalMaxSize;
					// After truncation the long side equals the target, so resolutionScale is
					// usually 1. It can drift above 1 only when the original long side is tiny.
					ResolutionManager.resolutionScale = (float)ResolutionManager.iOSMaxSize / (float)Math.Max(num, num2);
				}
				Screen.SetResolution(num, num2, true);
				break;
			default:
				ResolutionManager.AndroidMaxSize = ResolutionManager.getAndroidMaxSize(energyMode2);
				if (ResolutionManager.AndroidMaxSize == 0)
				{
					break;
				}
				if (ResolutionManager.AndroidMaxSize != num3)
				{
					// Example: 1080x1920 in Medium mode, target 1280, gives 720x1280.
					num = ResolutionManager.originalWidth * ResolutionManager.AndroidMaxSize / ResolutionManager.originalMaxSize;
					num2 = ResolutionManager.originalHeight * ResolutionManager.AndroidMaxSize / ResolutionManager.originalMaxSize;
					ResolutionManager.resolutionScale = (float)ResolutionManager.AndroidMaxSize / (float)Math.Max(num, num2);
				}
				Screen.SetResolution(num, num2, true);
				break;
			}
			Debug.LogWarning(string.Concat(new object[]
			{
				"W : ",
				num,
				"   H : ",
				num2
			}));
		}

		private static int getiOSMaxSize(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode mode)
		{
			int num = 0;
			switch (mode)
			{
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.Low:
				num = 860;
				break;
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.Medium:
				num = 1334;
				break;
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.High:
				// High mode keeps the native long side, so the screen is restored to its original
				// size.
				num = ResolutionManager.originalMaxSize;
				break;
			default:
				num = 1334;
				break;
			}
			Debug.LogWarning("resolutionSize : " + num);
			return num;
		}

		private static int getAndroidMaxSize(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode mode)
		{
			int num = 0;
			switch (mode)
			{
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.Low:
				num = 860;
				break;
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.Medium:
				num = 1280;
				break;
			case Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode.High:
				num = ResolutionManager.originalMaxSize;
				break;
			default:
				num = 1280;
				break;
			}
			Debug.LogWarning("resolutionSize : " + num);
			return num;
		}

		/// <summary>
		/// Ratio of the target long side to the original one. Example: 1280/1920 ≈ 0.667. Desktop
		/// players return 0, meaning no scaling.
		/// </summary>
		private static float GetMagnification(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode currentEnergyMode)
		{
			float num = 0f;
			switch (Application.platform)
			{
			case RuntimePlatform.OSXPlayer:
			case RuntimePlatform.WindowsPlayer:
			case RuntimePlatform.LinuxPlayer:
				return 0f;
			case RuntimePlatform.IPhonePlayer:
				num = (float)ResolutionManager.getiOSMaxSize(currentEnergyMode);
				break;
			default:
				num = (float)ResolutionManager.getAndroidMaxSize(currentEnergyMode);
				break;
			}
			if (num == 0f)
			{
				return num;
			}
			return num / (float)ResolutionManager.originalMaxSize;
		}

		/// <summary>
		/// Returns 0 when the mode does not change the size. Otherwise the example is 1920 / 0.667
		/// / 32 = 90.
		/// </summary>
		public static float GetCorrectionValue(Alice.Data.OptionSetting.EnergyModeConfigValue.EnergyMode currentEnergyMode)
		{
			float magnification = ResolutionManager.GetMagnification(currentEnergyMode);
			if (magnification == 0f || magnification == 1f)
			{
				return 0f;
			}
			return (float)ResolutionManager.originalMaxSize / magnification / 32f;
		}
	}
}
