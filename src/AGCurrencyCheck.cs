/*
 * Ensures a currency type is chosen before running the callback. A saved non-negative choice goes
 * straight to the SDK manager. Otherwise a selection popup opens, then a confirmation popup, and
 * only after confirming is the choice saved, sent to the SDK manager and the callback run.
 */
using UnityEngine;
using SELVARIA.Controller;
using Alice.Controller.Common;
using Alice.View.Common.Popup;
using Alice.View.Common;
public class AGCurrencyCheck
{
	public AGCurrencyCheck ()
	{
	}

	public static void CheckCurrency (System.Action callback)
	{
		int currencyType = PlayerPrefs.GetInt ("currencyType", -1);
		if (currencyType < 0) {
			System.Action action = delegate() {
				int type = AGSelectCurrencyPopupView.selectType;
				// Nothing was picked in the selection popup, so nothing is saved and the callback
				// does not run.
				if(type < 0)
				{
					return;
				}
				BaseController.Instance.OnShowPopup<GeneralPopupView.InitData> ("CommonQuestionPopup", new GeneralPopupView.InitData ("確定使用以下幣種？\n"+(type == 1 ? "新台幣":"港幣"), () => {
					PlayerPrefs.SetInt ("currencyType", type);
					SDKMgr.Instance.setCurrencyType (type);
					callback.Invoke ();
				}, () => {

				}), null);
			};
			BaseController.Instance.OnShowPopup<AGSelectCurrencyPopupView.InitData> ("AGSelectCurrencyPopup", new AGSelectCurrencyPopupView.InitData (action), null);
		} else {
			SDKMgr.Instance.setCurrencyType (currencyType);
			callback.Invoke ();
		}
	}
}
