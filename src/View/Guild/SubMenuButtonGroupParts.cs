/*
 * Sub menu popup with three buttons, each drawn by an enabled and a disabled object; Start selects
 * menu 1.
 */
using UnityEngine;
using Alice.View.Common;

namespace  Alice.View.Guild
{
	public class SubMenuButtonGroupParts : PopupView
	{
		//サブメニューボタングループ：承認Enableボタン
		[SerializeField] GameObject approvalEnableButton;
//サブメニューボタングループ：承認Disableボタン
		[SerializeField] GameObject approvalDisableButton;
//サブメニューボタングループ：招待Enableボタン
		[SerializeField] GameObject invitationEnableButton;
//サブメニューボタングループ：招待Disableボタン
		[SerializeField] GameObject invitationDisableButton;
//サブメニューボタングループ：招待中Enableボタン
		[SerializeField] GameObject invitationInEnableButton;
//サブメニューボタングループ：招待中Disableボタン
		[SerializeField] GameObject invitationInDisableButton;

		void Start ()
		{
			OnSetSubMenuButton (1);	
		}

		//サブメニューボタングループ：申請中、申請受付、招待中のボタン設定
		//int subMenuNum （1:申請中 2:申請受付 3:招待中）
		public void OnSetSubMenuButton (int subMenuNum)
		{
			// The selected menu's button shows its disabled object and the others show their
			// enabled one: 2 disables invitation and enables approval and invitation-in, while a
			// value outside 1 to 3 enables all three.
			approvalEnableButton.SetActive (subMenuNum != 1);
			approvalDisableButton.SetActive (subMenuNum == 1);
			invitationEnableButton.SetActive (subMenuNum != 2);
			invitationDisableButton.SetActive (subMenuNum == 2);
			invitationInEnableButton.SetActive (subMenuNum != 3);
			invitationInDisableButton.SetActive (subMenuNum == 3);
		}
	}
}
