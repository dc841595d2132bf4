/*
 * Maintenance popup that picks which section to show from the code in its InitData and then shows
 * itself over the given container, after hiding every event mask. Code 2002 shows the normal
 * maintenance section with the description, 2001 the urgent section, 2000 the force update section
 * and 2004 the other section with its own description. When an address is supplied, tapping the
 * image ten times copies it and the device's unique identifier to the clipboard.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
namespace Alice.View.Common.Popup
{
	/// <summary>
	///メンテナンスPopup
	/// </summary>
	public class MaintenancePopupView : PopupView
	{
		[SerializeField]
		private Text normalMaintenancePart = default;
		[SerializeField]
		private GameObject urgentMaintenancePart = default;
		[SerializeField]
		private GameObject forceUpdatePart = default;
		[SerializeField]
		private HidePagePopupButton okBtn = default;
		[SerializeField]
		private GameObject otherMaintenance = default;
		[SerializeField]
		private Text otherText = default;
		[SerializeField]
		private GameObject image = default;
		
		private InitData initData;
		public int clickNum = 0;


		public override void Show<T>(Transform container, T data, System.Action action)
		{
			// With null data the popup is not shown at all.
			if (data == null)
				return;

			// A data object that is not InitData becomes null here, and the next line then fails
			// on it.
			initData = data as InitData;

			// The OK button keeps its existing action when no okAct is supplied.
			if (!ReferenceEquals(initData.okAct, null) && !ReferenceEquals(okBtn, null))
				okBtn.SetAction(initData.okAct);
			if(initData.code == 2002)
				normalMaintenancePart.text = initData.description;
			// The parent of the text is toggled, not the text itself, so the whole normal section
			// hides together.
			normalMaintenancePart.transform.parent.gameObject.SetActive(initData.code == 2002);
			urgentMaintenancePart.gameObject.SetActive(initData.code == 2001);
			forceUpdatePart.gameObject.SetActive(initData.code == 2000);
			otherMaintenance.SetActive(initData.code == 2004);
			if (initData.code == 2004)
				otherText.text = initData.description;

			// Event masks are hidden before base.Show, so no mask left from earlier screens sits
			// over this popup.
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideAll();
			base.Show(container, data, action);

			// InitData defaults ip to an empty string, so the image listener is only added when an
			// address was passed in.
			if(initData.ipadress!= string.Empty)
				image.GetComponent<Button>().onClick.AddListener(onimageClick);
		}

		private void onimageClick() {
			clickNum++;
			// The copy happens on exactly the tenth tap; clickNum keeps counting, so later taps
			// copy nothing.
			if (clickNum == 10) {
				string stringToCopy = "ip:"+ initData.ipadress + ",drivesID:"+SystemInfo.deviceUniqueIdentifier;
				Aries.NativeInterfaces.NativeUtilitiesPluginInterface.SetClipBoard(stringToCopy);
			}
		}

		public class InitData
		{
			public int code;
			public string description;
			public Action okAct;
			public string ipadress;
			public InitData(int code, string description = null, Action okAct = null,  string ip = "")
			{
				this.code = code;
				this.description = description;
				this.okAct = okAct;
				this.ipadress = ip;
			}
		}
	}
}
