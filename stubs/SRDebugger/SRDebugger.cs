// Stand-in for SRDebugger's runtime API (namespaces SRDebugger, SRDebugger.Services, SRDebugger.Services.Implementation): SRDebug, the debug and debug-camera services, Settings and SROptionsPropertyChanged. The panel is never drawn; its state is kept.
using SRF.Service;
using UnityEngine;

namespace SRDebugger
{
	public delegate void SROptionsPropertyChanged(object sender, string propertyName);

	public static class SRDebug
	{
		public static Services.IDebugService Instance
		{
			get { return SRServiceManager.GetService<Services.IDebugService>(); }
		}
	}

	/// <summary>SRDebugger's settings, at their defaults.</summary>
	public class Settings
	{
		static Settings instance;

		public static Settings Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new Settings();
				}
				return instance;
			}
		}

		public bool UseDebugCamera { get; set; }
		public int DebugLayer { get; set; }
		public float DebugCameraDepth { get; set; }

		public Settings()
		{
			DebugLayer = 5;
			DebugCameraDepth = 100f;
		}
	}
}

namespace SRDebugger.Services
{
	public interface IDebugService
	{
		/// <summary>Whether the on-screen trigger may open the panel.</summary>
		bool IsTriggerEnabled { get; set; }
		bool IsDebugPanelVisible { get; }
		void ShowDebugPanel();
		void HideDebugPanel();
		void DestroyDebugPanel();
	}

	public interface IDebugCameraService
	{
		Camera Camera { get; }
	}
}

namespace SRDebugger.Services.Implementation
{
	[Service(typeof(IDebugService))]
	public class DebugServiceImpl : IDebugService
	{
		public bool IsTriggerEnabled { get; set; }
		public bool IsDebugPanelVisible { get; private set; }

		public DebugServiceImpl()
		{
			IsTriggerEnabled = true;
		}

		public void ShowDebugPanel()
		{
			IsDebugPanelVisible = true;
		}

		public void HideDebugPanel()
		{
			IsDebugPanelVisible = false;
		}

		public void DestroyDebugPanel()
		{
			IsDebugPanelVisible = false;
		}
	}
}
