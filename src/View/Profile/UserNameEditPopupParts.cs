/*
 * Popup for renaming the user for a fixed cost of crystals: Show fills the name field and error
 * label from an InitialData, shows the cost, the user's current Coin and the balance after paying,
 * then opens through the base popup. If the balance would go negative, it shows an error, greys
 * and disables the OK button and records that the name cannot be updated, which callers read
 * through IsCanUpdateUserName. Entered names are stripped of set characters and cut to eight
 * characters when editing ends.
 */
using System;
using System.Text.RegularExpressions;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.User;
using Alice.View.Common;

namespace Alice.View.Profile
{
	public class UserNameEditPopupParts : PopupView
	{
		/** 名前変更で使用するクリスタル数 */
		public const int useCrystal = 10;
		[SerializeField] private InputField userNameInputField = null;
		[SerializeField] private Text useCrystalText = null;
		[SerializeField] private Text currentCrystalValueText = null;
		[SerializeField] private Text afterCrystalValueText = null;
		[SerializeField] private Text errorMessage = null;
		[SerializeField] private Button okButton = null;
		private InitialData initialData = null;
		private bool isCanUpdateName = true;

		/**
		 * 初期表示
		 */
		public override void Show<T>(Transform container, T data, Action action = null)
		{
			// Null data returns without opening the popup.
			if (data == null)
			{
				return;
			}
			this.initialData = data as InitialData;

			this.SetErrorMessage(this.initialData.errorMessage);
			this.userNameInputField.text = this.initialData.userName;
			// 文章の反映
			this.useCrystalText.text = "可以使用" + UserNameEditPopupParts.useCrystal + "個魔晶石\n變更名字";
			// ユーザー情報の魔晶石取得
			UserModel userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
			this.currentCrystalValueText.text = userModel.Coin.ToString("#,0");
			// 使用後のテキスト計算
			int prohibitCoin = userModel.Coin - UserNameEditPopupParts.useCrystal;
			if (prohibitCoin < 0)
			{
				// IsCanUpdateUserName reports this flag, so callers can refuse the rename even if
				// the button is reached.
				this.isCanUpdateName = false;
				// マイナスの場合は0を表示する
				prohibitCoin = 0;
				this.SetErrorMessage("魔晶石不足。");
				// 魔晶石の数足りないので強制無効化
				this.okButton.enabled = false;
				// The translucent grey tint marks the OK button as unusable alongside disabling
				// it.
				this.okButton.GetComponent<Image>().color = new Color32(139, 139, 139, 139);
			}
			this.afterCrystalValueText.text = prohibitCoin.ToString("#,0");

			base.Show(container, action);
		}

		/**
		 * エラーメッセージの設定
		 */
		public void SetErrorMessage(string errorMessage)
		{
			this.errorMessage.gameObject.SetActive(!string.IsNullOrEmpty(errorMessage));
			this.errorMessage.text = errorMessage;
		}

		/** ユーザー名が更新できるかを返す */
		public bool IsCanUpdateUserName()
		{
			return this.isCanUpdateName;
		}

		/**
		 * ユーザー名 エンドエディット時の処理
		 */
		public void UserNameOnEndEdit()
		{
			// Every character in the bracket set is removed before the length check, so they never
			// count toward the limit.
			Regex regex = new Regex("[   ]", RegexOptions.IgnoreCase);
			userNameInputField.text = regex.Replace(userNameInputField.text, string.Empty);
			// Length counts UTF-16 code units; a 10-unit name keeps only its first 8.
			if (userNameInputField.text.Length > 8)
			{
				userNameInputField.text = userNameInputField.text.Substring(0, 8);
			}
		}

		public class InitialData
		{
			public string userName;
			public string errorMessage;
			/// <summary>
			/// errorMessage defaults to an empty string, which keeps the error label hidden.
			/// </summary>
			public InitialData(string userName, string errorMessage = "")
			{
				this.userName = userName;
				this.errorMessage = errorMessage;
			}
		}
	}
}
