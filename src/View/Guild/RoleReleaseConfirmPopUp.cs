/*
 * Role release confirmation popup; SetRoleAppointmentConfirmValueText builds the message from a
 * user name and a role name, and Start fills fixed text unless a message was already set.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace  Alice.View.Guild
{
	public class RoleReleaseConfirmPopUp : PopupView
	{
//PopUp：ロール解除確認のテキスト
		[SerializeField] Text roleReleaseConfirmValueText;
		bool isConfirmValueTextSet;

		void Start ()
		{
			if (!isConfirmValueTextSet) {
				SetRoleAppointmentConfirmValueText ("無意義字串", "無意義字串");
			}
		}

		public void SetRoleAppointmentConfirmValueText (string roleReleaseUserNameValueString, string releaseRoleNameValueString)
		{
			if (roleReleaseUserNameValueString == null || releaseRoleNameValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			roleReleaseConfirmValueText.text = "解除" + roleReleaseUserNameValueString + "的\n【" + releaseRoleNameValueString + "】之權限。\n確定嗎？";
			// The flag is set only after a successful write, so a call with null still lets Start
			// fill the text.
			isConfirmValueTextSet = true;
		}

	}
}
