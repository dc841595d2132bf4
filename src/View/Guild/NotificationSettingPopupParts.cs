/*
 * Notification settings popup: an on/off state drawn by an enabled and a disabled object for each
 * of the two buttons, a setter for the placeholder text, and a handler that reads the comment
 * input. Start draws the buttons once.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace  Alice.View.Guild
{
	public class NotificationSettingPopupParts : PopupView
	{
		//通知コメント：PlaceHolder
		[SerializeField] Text notificationCommentPlaceholder;
//通知コメント：InputField
		[SerializeField] Text notificationCommentInputFieldText;
//通知ONボタンの有効表示
		[SerializeField] GameObject notificationOnEnableButton;
//通知ONボタンの無効表示
		[SerializeField] GameObject notificationOnDisableButton;
//通知OFFボタンの有効表示
		[SerializeField] GameObject notificationOffEnableButton;
//通知OFFボタンの無効表示
		[SerializeField] GameObject notificationOffDisableButton;

		private bool isNotificationOn;
		//通知状態（true:ON  false:OFF）

		void Start ()
		{
			OnSetNotificationButton ();
		}

		/// <summary>
		/// Draws the state held in isNotificationOn and then flips it, so after each call the field
		/// holds the opposite of what is shown; from the initial false, Start shows OFF enabled and
		/// ON disabled and leaves the field true.
		/// </summary>
		public void OnSetNotificationButton ()
		{
			Debug.Log("isNotificationOn:" + isNotificationOn);
						notificationOnEnableButton.SetActive(isNotificationOn);
						notificationOffDisableButton.SetActive(isNotificationOn);
						notificationOffEnableButton.SetActive(!isNotificationOn);
						notificationOnDisableButton.SetActive(!isNotificationOn);
						isNotificationOn = !isNotificationOn;
		}

		//通知コメント：PlaceHolder
		public void SetNotificationCommentPlaceholder (string notificationCommentPlaceholderString)
		{
			if (notificationCommentPlaceholderString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			notificationCommentPlaceholder.text = notificationCommentPlaceholderString;
		}

		public void OnSetNotificationSetting ()
		{
		Debug.Log("notificationCommentInputFieldText:" + notificationCommentInputFieldText.text);
		Debug.Log("isNotificationOn:" + isNotificationOn);
			// An empty comment is logged and the method returns early.
			if (notificationCommentInputFieldText.text.Length == 0) {
				Debug.Log ("空です");
				return;
			}
		}
	}
}
