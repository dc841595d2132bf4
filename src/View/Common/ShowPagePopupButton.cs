/*
 * Button that asks an IPopupShowEventHandler to show the popup named by pagePopUpName, which is
 * set in the inspector or through SetPagePopUpName.
 */
using Alice.EventHandler.Common;
using UnityEngine;

/// <summary>
/// Popupを表示します。
/// </summary>
namespace Alice.View.Common
{
	public class ShowPagePopupButton : BaseButton<IPopupShowEventHandler>
	{
		[SerializeField]
		protected string pagePopUpName;

		public void SetPagePopUpName(string _popupName)
		{
			pagePopUpName = _popupName;
		}

		public override void Execute (IPopupShowEventHandler controller)
		{
			// ボタンが無効なら何もしない
			if (!this.GetComponent<UnityEngine.UI.Button>().interactable) { 
				// Requires a UI Button on the same object; while it is not interactable, presses
				// are ignored.
				return;
			}

			// 表示
			controller.OnShowPopup (pagePopUpName);
		}
	}

}
