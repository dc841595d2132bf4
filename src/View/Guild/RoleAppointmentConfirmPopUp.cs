/*
 * Role appointment confirmation popup whose message embeds a user name and a role name; Start
 * fills fixed text only when no message has been set yet.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace  Alice.View.Guild
{
	public class RoleAppointmentConfirmPopUp : PopupView
	{
//PopUp：ロール任命確認のテキスト
		[SerializeField] Text roleAppointmentConfirmValueText;
		bool isConfirmValueTextSet;

		void Start ()
		{
			if (!isConfirmValueTextSet) {
				SetRoleAppointmentConfirmValueText ("無意義字串", "無意義字串");
			}
		}

		public void SetRoleAppointmentConfirmValueText (string roleAppointmentUserNameValueString, string appointmentRoleNameValueString)
		{
			if (roleAppointmentUserNameValueString == null || appointmentRoleNameValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			// The name and the bracketed role go on separate lines ahead of the closing question
			// line; a null in either argument leaves the text unchanged.
			roleAppointmentConfirmValueText.text = "賦予" + roleAppointmentUserNameValueString + "\n【" + appointmentRoleNameValueString + "】的權限。\n確定嗎？";
			isConfirmValueTextSet = true;
		}

	}
}
