/*
 * Supplies one shared options object for the debugger panel: its properties and parameterless
 * methods carry display names, categories and sort priorities. The properties show account data,
 * record counts and toggles, and the methods run commands against game singletons. Those commands
 * wipe local data, reload the scene, shift battle music section timing, log voice cue names or
 * lower the screen resolution. The log and mask toggles keep their state in instance fields, while
 * the UUID and the error toggle persist in PlayerPrefs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Data.Character;
using Alice.Data.Mst;
using Alice.Model.GvgBattle;
using Alice.Model.User;
using Alice.View.Common;
using Aries.Common;
using SRDebugger;
using SRDebugger.Services;
using SRF.Service;
using UnityEngine;
using UnityEngine.SceneManagement;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;
using RenvaNix.Manager.Sound;

public class SROptions
{
	public event SROptionsPropertyChanged PropertyChanged;

	/// <summary>
	/// Single instance returned by Current; the LogEnabled and FilterEnabled setters read back
	/// through it.
	/// </summary>
	private static readonly SROptions _current = new SROptions();

	private bool maskEnabled;

	private bool logEnabled = true;

	[DisplayName("UUID")]
	[Sort(1)]
	[Category("UserData")]
	public string Uuid
	{
		get
		{
			// Passing null as the default means null is returned until RestartNewUser has written
			// a value.
			return PlayerPrefs.GetString("debug_uuid", null);
		}
		private set
		{
		}
	}

	[DisplayName("UID")]
	[Category("UserData")]
	[Sort(2)]
	public string Uid
	{
		get
		{
			UserModel userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
			// Returns a fixed message instead of throwing when the own user model or its record
			// has not been loaded.
			return (userModel == null || userModel.userDataRecord == null) ? "未取得用戶資料" : userModel.userDataRecord.userId.ToString();
		}
		private set
		{
		}
	}

	[DisplayName("SRDebugger無效化")]
	[Category("命令")]
	public void DisableSRDebugger()
	{
		SRDebug.Instance.IsTriggerEnabled = false;
		SRDebug.Instance.DestroyDebugPanel();
	}

	[DisplayName("Editor專用刷首抽")]
	[Category("命令")]
	public void RestartNewUser()
	{
		// Prefs must be cleared before the new UUID is stored, or DeleteAll would erase it again.
		PlayerPrefs.DeleteAll();
		AriesSingleton<Rdb>.Instance.DeleteAllLocalDBFile();
		Caching.CleanCache();
		string uuid = Guid.NewGuid().ToString();
		// Uuid reads this same key, so the next read shows the freshly generated value.
		PlayerPrefs.SetString("debug_uuid", uuid);
		PlayerPrefs.Save();
	}

	[DisplayName("GVGBGM第4節終了")]
	public void Section4()
	{
		GvgBattleModel gvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
		// The stored value is the remaining battle time minus ten seconds: with 150 seconds left
		// it becomes 140. Section1 to Section3 below apply the same formula to their own section
		// fields.
		CommonBgmConfig.finalSection[0] = (gvgBattleModel.TimeLimit - gvgBattleModel.Time).TotalSeconds - 10.0;
	}

	[DisplayName("GVGBGM第3節終了")]
	public void Section3()
	{
		GvgBattleModel gvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
		CommonBgmConfig.thirdSection = (gvgBattleModel.TimeLimit - gvgBattleModel.Time).TotalSeconds - 10.0;
	}

	[DisplayName("GVGBGM第2節終了")]
	public void Section2()
	{
		GvgBattleModel gvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
		CommonBgmConfig.secondSection = (gvgBattleModel.TimeLimit - gvgBattleModel.Time).TotalSeconds - 10.0;
	}

	[DisplayName("GVGBGM第1節終了")]
	public void Section1()
	{
		GvgBattleModel gvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
		CommonBgmConfig.firstSection = (gvgBattleModel.TimeLimit - gvgBattleModel.Time).TotalSeconds - 10.0;
	}

	[DisplayName("取得Voice Cue名稱")]
	public void GetCueSheet()
	{
		int sheetNumber = 1;
		while (true)
		{
			// The post-increment builds the name from the current number before advancing it, so
			// the first pass loads "cv_01" and leaves sheetNumber at 2.
			string sheetName = "cv_" + sheetNumber++.ToString("00");
			SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(sheetName, true, false);
			CriAtomCueSheet cueSheet = CriAtom.GetCueSheet(sheetName);
			// The check runs after loading but before logging, so the last sheet loaded, "cv_20",
			// is never logged.
			if (sheetNumber > 20)
			{
				break;
			}
			if (cueSheet == null || cueSheet.acb == null)
			{
				Debug.Log(sheetName + " is nothing.".WithColor("red"));
			}
			else
			{
				CriAtomEx.CueInfo[] cueInfoList = cueSheet.acb.GetCueInfoList();
				if (cueInfoList == null)
				{
					// A null cue list ends the whole scan rather than skipping to the next sheet.
					break;
				}
				string cueNames = string.Empty;
				for (int i = 0; i < cueInfoList.Length; i++)
				{
					cueNames += cueInfoList[i].name + "\n";
				}
				Debug.Log(cueNames);
			}
		}
	}

	[DisplayName("重新讀取")]
	[Category("命令")]
	public void Reload()
	{
		SceneManager.LoadScene(BaseController.Instance.gameObject.scene.name);
	}

	[Category("命令")]
	[DisplayName("刪除所有PlayerPrefs")]
	public void DeleteAllPlayerPrefs()
	{
		PlayerPrefs.DeleteAll();
	}

	[DisplayName("刪除所有SQLite")]
	[Category("命令")]
	public void DeleteAllLocalDBFiles()
	{
		AriesSingleton<Rdb>.Instance.DeleteAllLocalDBFile();
	}

	[DisplayName("DebugTool")]
	[Category("命令")]
	public void ViewDebugTool()
	{
		SRServiceManager.GetService<IDebugService>().HideDebugPanel();
		BaseController.ViewDebugTool();
	}

	[DisplayName("刪除所有AssetBundle")]
	[Category("命令")]
	public void DeleteAllAssetBundleCaches()
	{
		Caching.CleanCache();
	}

	[Category("命令")]
	[DisplayName("UnloadUnusedAssets")]
	public void UnloadUnusedAssets()
	{
		Resources.UnloadUnusedAssets();
	}

	[Category("命令")]
	[DisplayName("GC")]
	public void GCCollect()
	{
		GC.Collect();
	}

	[Category("基本設定")]
	[DisplayName("Debug.Log顯示/不顯示")]
	public bool LogEnabled
	{
		get
		{
			return logEnabled;
		}
		set
		{
			logEnabled = value;
			// Reads the value back through the shared Current instance and applies it to Unity's
			// default logger.
			Debug.logger.logEnabled = Current.LogEnabled;
		}
	}

	[DisplayName("錯誤顯示/不顯示")]
	[Category("基本設定")]
	public bool ErrorEnabled
	{
		get
		{
			// The key stores the inverse flag, so a missing key (read as 0) means errors are
			// shown.
			return PlayerPrefs.GetInt("IsHideError") == 0;
		}
		set
		{
			PlayerPrefs.SetInt("IsHideError", value ? 0 : 1);
		}
	}

	[Category("基本設定")]
	[DisplayName("Mask顏色顯示/不顯示")]
	public bool FilterEnabled
	{
		get
		{
			return maskEnabled;
		}
		set
		{
			maskEnabled = value;
			// Applies the stored flag to the event mask canvas as soon as it changes.
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetColor(Current.maskEnabled);
		}
	}

	[DisplayName("640")]
	[Category("解析度設定")]
	public void SetResolution_640()
	{
		this.SetResolution(640);
	}

	[DisplayName("860")]
	[Category("解析度設定")]
	public void SetResolution_860()
	{
		this.SetResolution(860);
	}

	[DisplayName("1080")]
	[Category("解析度設定")]
	public void SetResolution_1080()
	{
		this.SetResolution(1080);
	}

	[DisplayName("1280")]
	[Category("解析度設定")]
	public void SetResolution_1280()
	{
		this.SetResolution(1280);
	}

	[DisplayName("1334")]
	[Category("解析度設定")]
	public void SetResolution_1334()
	{
		this.SetResolution(1334);
	}

	/// <summary>
	/// Caps the longer screen side at customMaxSize on non-desktop platforms while keeping the
	/// aspect ratio. Desktop players are left untouched.
	/// </summary>
	private void SetResolution(int customMaxSize)
	{
		int width = Screen.width;
		int height = Screen.height;
		int longerSide = Math.Max(width, height);
		RuntimePlatform platform = Application.platform;
		switch (platform)
		{
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.OSXWebPlayer:
		case RuntimePlatform.WindowsWebPlayer:
		case RuntimePlatform.LinuxPlayer:
			break;
		default:
			// Never scales up: if the screen is already within the cap, the current size is
			// re-applied unchanged.
			if (customMaxSize < longerSide)
			{
				// Integer scaling: 1920x1080 with a cap of 1280 gives 1920*1280/1920 = 1280 and
				// 1080*1280/1920 = 720.
				width = width * customMaxSize / longerSide;
				height = height * customMaxSize / longerSide;
			}
			Screen.SetResolution(width, height, true);
			break;
		}
	}

	[Category("命令")]
	[DisplayName("CharacterMst資訊量")]
	public string CharacterMstRecordListCount
	{
		get
		{
			// Counts only records flagged available, unlike CharacterDataRecordListCount below,
			// which counts every record.
			return (from record in AriesSingleton<Rdb>.Instance.GetDataSync<CharacterMstRecord>(null)
				where record.isAvailable == true
				select record).ToList().Count.ToString();
		}
		// The empty setter discards any assigned value, so these count properties stay read-only
		// in effect.
		private set
		{
		}
	}

	[DisplayName("CharacterData資訊量")]
	[Category("命令")]
	public string CharacterDataRecordListCount
	{
		get
		{
			return AriesSingleton<Rdb>.Instance.GetDataSync<CharacterDataRecord>(null).Count.ToString();
		}
		private set
		{
		}
	}

	public static SROptions Current
	{
		get
		{
			return _current;
		}
	}

	public void OnPropertyChanged(string propertyName)
	{
		// Raises the event only when a handler is attached, so calling it with no subscribers does
		// nothing.
		if (this.PropertyChanged != null)
		{
			this.PropertyChanged(this, propertyName);
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class NumberRangeAttribute : Attribute
	{
		public readonly double Max;

		public readonly double Min;

		public NumberRangeAttribute(double min, double max)
		{
			Min = min;
			Max = max;
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class IncrementAttribute : Attribute
	{
		public readonly double Increment;

		public IncrementAttribute(double increment)
		{
			Increment = increment;
		}
	}

	/// <summary>
	/// These nested attributes shadow same-named types from imported namespaces inside this class,
	/// so the Sort and DisplayName tags above resolve to them.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
	public sealed class SortAttribute : Attribute
	{
		public readonly int SortPriority;

		public SortAttribute(int priority)
		{
			SortPriority = priority;
		}
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
	public sealed class DisplayNameAttribute : Attribute
	{
		public readonly string Name;

		public DisplayNameAttribute(string name)
		{
			Name = name;
		}
	}
}
