/*
 * Shows one user title on a profile: its name, an object image when a title is set, its detail
 * text on the viewer's own profile, and a no-title label otherwise. The settings button, if
 * assigned, is shown only on one's own profile.
 */
using Alice.Model.User;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Profile
{
	public class UserTitleSelect : MonoBehaviour
	{
		private const string userTitleNoSelectStr = "未設定稱號";

		[SerializeField]
		private Text userTitleNameValueText = null;
		[SerializeField]
		private Text userTitleNameDescriptionText = null;
		[SerializeField]
		private GameObject userTitleSelectParts = null;
		[SerializeField]
		private Text userTitleNoSelectText = null;
		[SerializeField]
		private GameObject userSettingButton = null;
		[SerializeField]
		private ObjectPartView objectPartView;

		// オブジェ画像
		public void SetUI(UserTitleMstModel userTitleMstModel, bool isSelfProfile, bool isUserTitleSelect)
		{
			// A null model returns early, leaving every field as it was.
			if (userTitleMstModel == null)
			{
				return;
			}
			// The object image is built only when a title is set; with none, the parts holding it
			// are hidden below anyway.
			if (isUserTitleSelect == true)
			{
				objectPartView.SetData(101, userTitleMstModel.UserTitleMstId, 0);
				objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
			}
			userTitleNameValueText.text = userTitleMstModel.Name;
			this.userTitleNoSelectText.text = userTitleNoSelectStr;

			// Only the own profile gets the detail text; others keep whatever the description
			// label already held.
			if(isSelfProfile == true)
			{
				this.userTitleNameDescriptionText.text = userTitleMstModel.Detail;
			}					

			// Title parts and the no-title label always get opposite visibility.
			this.userTitleSelectParts.SetActive(isUserTitleSelect);
			this.userTitleNoSelectText.gameObject.SetActive(!isUserTitleSelect);
			// userSettingButton may be left unassigned, in which case it is skipped.
			if (this.userSettingButton != null)
			{
				userSettingButton.SetActive(isSelfProfile);
			}
		}
	}
}
