/*
 * Renders one guild member row in the role assignment screen and decides which assignment buttons
 * it shows. Initialize stores the row's member and the viewing user, fills in the job display, and
 * shows the role icon, name, level and total power. After that, OnSetGuildRoleButtonView is called
 * with the role currently being assigned. It records that role, checks whether the member already
 * holds it, and picks button visibility based on the viewer's own role.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Guild;
using Alice.View.Deck;

namespace Alice.View.Guild
{
	public class GuildRoleMemberList : MonoBehaviour
	{
		[SerializeField]
		GameObject[] gvgRoleIconImageList;
		[SerializeField]
		GameObject[] gvgRoleImageList;
		[SerializeField]
		Text memberNameValueText;
		[SerializeField]
		GameObject selectedIcon;
		[SerializeField]
		Text memberRankValueText;
		[SerializeField]
		Text totalPowerValueText;
		[SerializeField]
		GameObject guildRoleSetButton;
		[SerializeField]
		GameObject roleReleaseButton;
		[SerializeField]
		JobParts jobParts;
		[SerializeField]
		GuildAppointButton guildAppointButton;
		[SerializeField]
		GuildDismissalButton guildDismissalButton;

		GuildUserModel ownGuildUserModel;
		/// <summary>
		/// Set by OnSetGuildRoleButtonView. Initialize must run before that call because the button
		/// logic reads both the row's user and the viewer.
		/// </summary>
		public int SelectedGuildRoleMstId {get; private set;}
		public GuildUserModel GuildUserModel {get; private set;}

		public void Initialize(GuildUserModel guildUserModel, GuildUserModel ownGuildUserModel)
		{
			GuildUserModel = guildUserModel;
			this.ownGuildUserModel = ownGuildUserModel;

			jobParts.Initialize(guildUserModel.GetCharacterModel());
			jobParts.SetGuildMasterView();

			SetGuildRoleMemberListView(
				guildUserModel.GuildUserDataModel.GuildRoleMstId,
				guildUserModel.GuildUserDataModel.Name,
				guildUserModel.GuildUserDataModel.Level,
				guildUserModel.GuildUserDataModel.TotalPower);
		}

		/// <summary>
		/// ギルド役職名の変更
		/// </summary>
		/// <param name="gvgRoleNum">ギルド役職名</param>
		/// <param name="memberNameValueString">メンバー名の値</param>
		/// <param name="memberRankValueNum">メンバー階級の値</param>
		/// <param name="totalPowerValueNum">総合力の値</param>
		public void SetGuildRoleMemberListView(int gvgRoleNum, string memberNameValueString, int memberRankValueNum, int totalPowerValueNum)
		{
			//ギルド役職アイコン・ギルド役職背景画像表示設定
			for (int i = 0; i < gvgRoleIconImageList.Length; i++)
			{
				// The icon and background arrays are indexed in parallel by role master ID, so the
				// background array must be at least as long as the icon array.
				gvgRoleIconImageList[i].SetActive(i == gvgRoleNum);
				gvgRoleImageList[i].SetActive(i == gvgRoleNum);
			}
			memberNameValueText.text = memberNameValueString;
			memberRankValueText.text = memberRankValueNum.ToString();
			// The "#,0" format adds group separators and prints 0 for zero. For example, 1234567
			// becomes 1,234,567 in a culture that groups with commas.
			totalPowerValueText.text = string.Format("{0:#,0}", totalPowerValueNum);
		}

		/// <summary>
		/// ギルド役職ボタンのアクティブ化
		/// </summary>
		/// <param name="selectedGuildRoleMstId">選択中の役職マスタID</param>
		/// <param name="canAppointRole">役職に任命できるか</param>
		public void OnSetGuildRoleButtonView(int selectedGuildRoleMstId, bool canAppointRole)
		{
			SelectedGuildRoleMstId = selectedGuildRoleMstId;
			// isSet marks the member who already holds the selected role. It controls the selected
			// icon, and for a Master viewer it swaps the appoint button for the release button.
			var isSet = (selectedGuildRoleMstId == GuildUserModel.GuildUserDataModel.GuildRoleMstId);
			switch ((GuildRoleType)ownGuildUserModel.GuildUserDataModel.GuildRoleMstId)
			{
				case GuildRoleType.Master: //自分:ギルドマスター
					SetGuildRoleButtonForMaster(isSet, GuildUserModel.GuildUserDataModel.GuildRoleMstId, canAppointRole);
					break;

				case GuildRoleType.SubMaster: //自分:副ギルドマスター
					SetGuildRoleButtonForSubMaster(isSet, GuildUserModel.GuildUserDataModel.GuildRoleMstId, canAppointRole);
					break;

				default:
					SetGuildRoleButtonForMember(isSet, canAppointRole);
					break;
			}
		}

		void SetGuildRoleButtonForMaster(bool isSet, int targetUserGuildRoleMstId, bool canAppointRole)
		{
			var targetGuildRoleMstId = (GuildRoleType)targetUserGuildRoleMstId;

			//ギルドマスターにはボタンを表示しない
			if (targetGuildRoleMstId == GuildRoleType.Master)
			{
				// The Master's own row gets neither button whatever role is selected, but still
				// shows the selected icon when the Master role is the one being assigned.
				guildRoleSetButton.SetActive(false);
				roleReleaseButton.SetActive(false);
				selectedIcon.SetActive(isSet);
				return;
			}

			// On other rows, a member without the role gets the appoint button only when
			// canAppointRole allows it. A member who already holds the role gets the release
			// button instead.
			guildRoleSetButton.SetActive(isSet ? false : canAppointRole);
			roleReleaseButton.SetActive(isSet);
			selectedIcon.SetActive(isSet);
		}

		void SetGuildRoleButtonForSubMaster(bool isSet, int targetUserGuildRoleMstId, bool canAppointRole)
		{
			// All three cases hide both buttons and show only the selected icon, so canAppointRole
			// has no effect for a SubMaster viewer.
			switch ((GuildRoleType)targetUserGuildRoleMstId)
			{
				case GuildRoleType.Master: //ギルドマスター
					guildRoleSetButton.SetActive(false);
					roleReleaseButton.SetActive(false);
					selectedIcon.SetActive(isSet);
					break;

				case GuildRoleType.SubMaster: //副ギルドマスター
					guildRoleSetButton.SetActive(false);
					roleReleaseButton.SetActive(false);
					selectedIcon.SetActive(isSet);
					break;

				default:
					guildRoleSetButton.SetActive(false);
					roleReleaseButton.SetActive(false);
					selectedIcon.SetActive(isSet);
					break;
			}
		}

		/// <summary>
		/// Viewers below SubMaster never get an action button; only the selected marker follows
		/// isSet.
		/// </summary>
		void SetGuildRoleButtonForMember(bool isSet, bool canAppointRole)
		{
			guildRoleSetButton.SetActive(false);
			roleReleaseButton.SetActive(false);
			selectedIcon.SetActive(isSet);
		}
	}
}
