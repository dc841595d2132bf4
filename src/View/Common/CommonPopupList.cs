using System;
using System.Collections.Generic;
using Alice.View.Common.Popup;
using Alice.View.WebView;

namespace Alice.View.Common
{
	/// <summary>
	/// The popups every scene can show by name (loaded by PopupList.ShowCommon), with the view each
	/// one is built on.
	/// </summary>
	public static class CommonPopupList
	{
		private static readonly Dictionary<string, Type> viewTypes = new Dictionary<string, Type>
		{
			{ "CommonOKPopup", typeof(GeneralPopupView) },
			{ "CommonQuestionPopup", typeof(GeneralPopupView) },
			{ "MaintenancePopup", typeof(MaintenancePopupView) },
			{ "BanPopup", typeof(BanPopupView) },
			{ "CommonObjectDetailPopup", typeof(CommonObjectDetailPopup) },
			{ "CacheClearPopup", typeof(CacheClearPopupView) },
			{ "CommonWebViewPopupParts", typeof(WebViewPopupParts) },
		};

		public static readonly string[] PopupNames =
		{
			"CommonOKPopup",
			"CommonQuestionPopup",
			"MaintenancePopup",
			"BanPopup",
			"CommonObjectDetailPopup",
			"CacheClearPopup",
			"CommonWebViewPopupParts",
		};

		/// <summary>
		/// The view type of the common popup popupName; PopupView for any other name.
		/// </summary>
		public static Type GetViewType(string popupName)
		{
			Type type;
			return viewTypes.TryGetValue(popupName, out type) ? type : typeof(PopupView);
		}
	}
}
