/*
 * Shows the guild's recruitment settings: the auto-accept and recruiting switches, the guild style
 * info, the recruitment comment, and the settings button for users with authority. Initialize
 * reads everything from one GuildModel and hands the style and comment to their own components.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Guild;
using Alice.View.Common;
using UniRx;

namespace Alice.View.Guild
{
	public class SubScriptionConfiguration : MonoBehaviour
	{
		[SerializeField, Header("募集設定")]
		GuildStyleInformation guildStyleInformation;
		[SerializeField, Header("募集設定 > 自動承認")]
		GameObject autoAcceptOff;
		[SerializeField]
		GameObject autoAcceptOn;
		[SerializeField, Header("募集設定 > メンバー募集")]
		GameObject subScriptionMemberOff;
		[SerializeField]
		GameObject subScriptionMemberOn;
		[SerializeField, Header("募集設定 > 募集コメント")]
		SubScriptionComment subScriptionComment;
		[SerializeField, Header("募集設定 > 設定変更ボタン")]
		GameObject subScriptionConfigurationButton;

		public void Initialize(GuildModel guildModel)
		{
			// Each switch is an on/off object pair set opposite to each other, so exactly one of
			// the two shows.
			SetAutoAcceptValueText(guildModel.GuildDataModel.IsAutoAccept);
			SetSubScriptionMemberValueText(guildModel.GuildDataModel.IsRecruit);
			guildStyleInformation.Initialize(guildModel);
			subScriptionComment.Initialize(guildModel);
			// As with the call settings, HaveAuthority alone decides whether the change button
			// appears.
			SetSubScriptionConfigurationButton(guildModel.HaveAuthority);
		}

		/// <summary>
		/// 自動承認を表示とスイッチ切り替え
		/// </summary>
		/// <param name="isAutoAccept">現在の表示状態</param>
		void SetAutoAcceptValueText(bool isAutoAccept)
		{
			autoAcceptOn.SetActive(isAutoAccept);
			autoAcceptOff.SetActive(!isAutoAccept);
		}

		/// <summary>
		/// 募集を表示とスイッチ切り替え
		/// </summary>
		/// <param name="isSubScriptionMember">現在の表示状態</param>
		void SetSubScriptionMemberValueText(bool isSubScriptionMember)
		{
			subScriptionMemberOn.SetActive(isSubScriptionMember);
			subScriptionMemberOff.SetActive(!isSubScriptionMember);
		}

		/// <summary>
		/// 設定変更ボタン表示切り替え
		/// </summary>
		/// <param name="isActive">表示切り替え</param>
		public void SetSubScriptionConfigurationButton(bool isActive)
		{
			subScriptionConfigurationButton.gameObject.SetActive(isActive);
		}
	}
}
