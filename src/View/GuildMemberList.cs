/*
 * Sets up one row of the guild member list: job display, ranking and role icons, and at most one
 * action button. The button is chosen from the viewer's role, whether the guild is the viewer's
 * own, the member count and whether the row is the viewer's own data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Guild;
using Alice.View.Common;
using Alice.View.Guild;
using Alice.View.Deck;

namespace  Alice.View
{
	public class GuildMemberList : MonoBehaviour
	{
//GVGロール：全てのGvGロール画像の管理配列
		[SerializeField] GameObject[] gvgRoleList;
//評価順位：1位から20位の順位画像の管理配列
		[SerializeField] GameObject[] guildUserRankingList;
//GVG現役かリアガードかの種別
		[SerializeField] RearguardGvgTime rearguardGvgTime;
//GVG情報表示
		[SerializeField] GuildUserInformation guildUserInformation;
//ButtonType.Leave
		[SerializeField] GameObject guildLeaveButton;
//ButtonType.Remove
		[SerializeField] GameObject guildRemoveButton;
//ButtonType.Dissolution
		[SerializeField] GameObject guildDissolutionButton;
//JobParts
		[SerializeField] JobParts jobParts;

		// ギルドメンバーのビュータイプ
		public enum ViewType
		{
		ShowButton = 0,
		HiddenButton = 0x01,
		}

		// ボタンタイプ
		public enum ButtonType
		{
		/// <summary>
		/// Each value other than None enables one of the three button objects in
		/// SetGuildMemberButtonView.
		/// </summary>
		None = 0x00,
       	Leave = 0x01,
		Remove = 0x02,
		Dissolution = 0x03,
		}

		//ギルドメンバーの初期化
		public void Initialize (GuildMemberList.ViewType viewType, GuildUserModel ownGuildUserModel, GuildUserModel guildUserModel, int guildMemberNum, bool isOwnGuild, int ranking)
		{
			jobParts.Initialize (guildUserModel.GetCharacterModel (), false, null);
			jobParts.SetGuildMasterView ();
			SetGuildMemberListView (ranking, (int)guildUserModel.GuildUserDataModel.GuildRoleMstId);
			var buttonType = GetMemberButtonType (viewType, ownGuildUserModel, guildUserModel, guildMemberNum, isOwnGuild);
			SetGuildMemberButtonView (buttonType, guildUserModel);
		}
		//ギルドロールの現在の状態と順位を受け取り順位画像とGPロール画像をセット
		public void SetGuildMemberListView (int guildUserRankingNum, int guildRoleMstId)
		{
			//引数guildUserRankingNum ギルドロールの順位
			//1位から20位の順位画像を生成する
			for (int i = 0; i < guildUserRankingList.Length; i++) {
				// Ranking is 1-based: ranking 3 activates index 2 only, and 0 or a rank beyond the
				// array hides every image.
				guildUserRankingList [i].SetActive (i == guildUserRankingNum - 1);
			}

			//全てのGvGロール画像を生成する
			//gvgRoleList MSTから持ってきたGvgIdを元に ギルドマスター、サブマスター、メンバー のアイコンを表示
			for (int i = 0; i < gvgRoleList.Length; i++) {
				// The role id indexes the array directly, so id 2 activates index 2; an id outside
				// the array hides all role images.
				gvgRoleList [i].SetActive (i == guildRoleMstId);
			}
		}

		public void SetGuildMemberButtonView (GuildMemberList.ButtonType buttonType, GuildUserModel guildUserModel)
		{
			// Because only one button type is passed at a time, at most one of the three objects
			// is active, and None hides all three.
			guildLeaveButton.SetActive (buttonType == GuildMemberList.ButtonType.Leave);
			guildRemoveButton.SetActive (buttonType == GuildMemberList.ButtonType.Remove);
			guildDissolutionButton.SetActive (buttonType == GuildMemberList.ButtonType.Dissolution);

			if (buttonType == GuildMemberList.ButtonType.Remove) {
				// Requires a GuildRemoveMemberButton component on the remove object; this is the
				// only path that hands the row model to a button.
				guildRemoveButton.GetComponent<GuildRemoveMemberButton> ().SetGuildUserModel (guildUserModel);
			}
		}

		private GuildMemberList.ButtonType GetMemberButtonType (GuildMemberList.ViewType viewType, GuildUserModel ownGuildUserModel, GuildUserModel guildUserModel, int guildMemberNum, bool isOwnGuild)
		{
			var ret = GuildMemberList.ButtonType.None;
			if (viewType == GuildMemberList.ViewType.HiddenButton) {
				return ret;
}
			// Rows of another guild get no button, whatever the viewer's role.
			if (!isOwnGuild) {
				return ret;
			}

		// The viewer's role id is cast to GuildRoleType; any id that is neither Master nor
		// SubMaster falls to the member rules.
		switch ((GuildRoleType)ownGuildUserModel.GuildUserDataModel.GuildRoleMstId) {
		case GuildRoleType.Master:
			return GetMemberButtonTypeWhenMaster (guildUserModel, guildMemberNum);
		case GuildRoleType.SubMaster:
			return GetMemberButtonTypeWhenSubMaster (guildUserModel);
		default:
			return GetMemberButtonTypeWhenMember (guildUserModel);
		}
	}

	// メンバーのボタンタイプ：ギルドマスターだった時
	private GuildMemberList.ButtonType GetMemberButtonTypeWhenMaster (GuildUserModel guildUserModel, int guildMemberNum)
	{
		// A member count of 1 gives Dissolution on the single row; otherwise the viewer's own row
		// gets Leave and every other row gets Remove, e.g. five members give one Leave and four
		// Remove.
		if (guildMemberNum == 1) {
			return GuildMemberList.ButtonType.Dissolution;
		} else {
			return guildUserModel.GuildUserDataModel.IsOwnData ? GuildMemberList.ButtonType.Leave : GuildMemberList.ButtonType.Remove;
		}
	}

	// メンバーのボタンタイプ：サブマスターだった時
	private GuildMemberList.ButtonType GetMemberButtonTypeWhenSubMaster (GuildUserModel guildUserModel)
	{
		var ret = GuildMemberList.ButtonType.None;
		// A listed member with role id 1 gets no button; any other row follows the Leave/Remove
		// rule.
		if (guildUserModel.GuildUserDataModel.GuildRoleMstId == 1) {
			return ret;
		}

		return guildUserModel.GuildUserDataModel.IsOwnData ? GuildMemberList.ButtonType.Leave : GuildMemberList.ButtonType.Remove;
	}

	// メンバーのボタンタイプ：メンバーだった時
	private GuildMemberList.ButtonType GetMemberButtonTypeWhenMember (GuildUserModel guildUserModel)
	{
		if (guildUserModel.GuildUserDataModel.IsOwnData) {
			return GuildMemberList.ButtonType.Leave;
		}

		return GuildMemberList.ButtonType.None;
	}
	}
}
