/*
 * Drives the guild role screen, which swaps between a list of roles and a list of members.
 * Initialize keeps the GuildModel and shows the role count. It rebuilds both lists by destroying
 * the previous row objects and creating one prefab per role master entry and one per guild user.
 * OnEnable returns to the role list each time. After a role row is clicked,
 * SetGuildRoleMemberButton shows that role's held/max count and tells every member row which role
 * is being assigned and whether appointment is possible.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Guild;
using System.Collections.Generic;

namespace Alice.View.Guild
{
	public class RoleConfigurationParts : MonoBehaviour
	{
		[SerializeField]
		List<GameObject> guildRoleList;
		/// <summary>
		/// Holds the row objects created by the last Initialize so the next rebuild can destroy
		/// them.
		/// </summary>
		[SerializeField]
		List<GameObject> guildRoleMemberList;

		[SerializeField]
		GameObject guildRoleNum;
		[SerializeField]
		GameObject guildRoleViewList;
		[SerializeField]
		Text guildRoleNumValueText;
		[SerializeField]
		GameObject guildRoleMemberNum;
		[SerializeField]
		GameObject guildRoleMemberViewList;
		[SerializeField]
		Text guildRoleMemberNumValueText;
		[SerializeField]
		GameObject guildRoleListPrefab;
		[SerializeField]
		GameObject guildRoleMemberListPrefab;

		string normalTextColor = "#E0D8CB";
		string alertTextColor = "#B42F00";
		string guildRoleMemberNumTextColor;

		GuildModel guildModel;

		void OnEnable()
		{
			// Every re-enable returns to the role list, so a member view left open is not
			// restored.
			OnSetGuildRoleConfigurationView(true);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="guildModel">ギルドモデル</param>
		public void Initialize(GuildModel guildModel)
		{
			this.guildModel = guildModel;
			// Shows the number of role master entries, not the number of members.
			SetGuildRoleNumValueText(guildModel.GuildRoleMstList.Count);
			SetRoleListView(guildModel);
			SetUserListView(guildModel);
		}

		void SetRoleListView(GuildModel guildModel)
		{
			// DestroyImmediate removes the old rows at once, before the new ones are parented
			// under the same container, so the two sets never overlap there.
			guildRoleList.ForEach(prefab => DestroyImmediate(prefab));
			guildRoleList.Clear();

			var guildUserModel = guildModel.GetOwnGuildUserModel();
			foreach (var guildRoleMstModel in guildModel.GuildRoleMstList)
			{
				// retentionCount is how many users currently hold this role; the row shows it
				// against the role's maximum.
				var retentionCount = guildModel.GetRetentionUserCountByRoleMstId(guildRoleMstModel.GuildRoleMstId);
				SetRoleItemView(guildUserModel, guildRoleMstModel, retentionCount, guildModel.GuildDataModel.JoinMember);
			}
		}

		void SetRoleItemView(GuildUserModel ownGuildUserModel, GuildRoleMstModel guildRoleMstModel, int retentionCount, int joinMember)
		{
			var guildRole = Instantiate(guildRoleListPrefab, Vector3.zero, Quaternion.identity);//役職リストオブジェクトを生成
			// Passing false for worldPositionStays keeps the prefab's local placement relative to
			// the container instead of its world position.
			guildRole.transform.SetParent(guildRoleViewList.transform, false);//生成オブジェクトの親を指定
			guildRoleList.Add(guildRole);//生成したプレハブをリストに格納
			// Each row gets the viewer's own role ID so it can choose its buttons. The prefab must
			// carry a GuildRoleList component.
			guildRole.GetComponent<GuildRoleList>().Initialize(ownGuildUserModel.GuildUserDataModel.GuildRoleMstId, guildRoleMstModel, retentionCount, joinMember);
		}

		void SetUserListView(GuildModel guildModel)
		{
			guildRoleMemberList.ForEach(prefab => DestroyImmediate(prefab));
			guildRoleMemberList.Clear();

			var guildUserModel = guildModel.GetOwnGuildUserModel();

			foreach(var model in guildModel.GuildUserModelList)
			{
				// Every guild user gets a row, the viewer included, and each row is compared
				// against the viewer's model.
				SetUserItemView(model, guildUserModel);
			}
		}
		
		void SetUserItemView(GuildUserModel guildUserModel, GuildUserModel ownGuildUserModel)
		{
			var guildRoleMember = Instantiate(guildRoleMemberListPrefab, Vector3.zero, Quaternion.identity);//ユーザー情報リストオブジェクトを生成
			guildRoleMember.transform.SetParent(guildRoleMemberViewList.transform, false);//生成オブジェクトの親を指定
			guildRoleMemberList.Add(guildRoleMember);//生成したプレハブをリストに格納
			guildRoleMember.GetComponent<GuildRoleMemberList>().Initialize(guildUserModel, ownGuildUserModel);
		}

		/// <summary>
		/// ギルド役職人数の設定
		/// </summary>
		/// <param name="guildRoleNum">ギルド役職人数の値</param>
		public void SetGuildRoleNumValueText(int guildRoleNum)
		{
			guildRoleNumValueText.text = guildRoleNum.ToString();
		}

		/// <summary>
		/// ギルドメンバー人数の変更
		/// </summary>
		/// <param name="guildRoleMemberNum">役職人数</param>
		/// <param name="guildRoleMemberMaxNum">役職最大人数</param>
		public void SetGuildRoleMemberListView(int guildRoleMemberNum, int guildRoleMemberMaxNum)
		{
			//ギルドのメンバー人数が最大人数と同じなら更新
			if (guildRoleMemberNum == guildRoleMemberMaxNum)
			{
				// Same rule as the role row: red only when the count equals the maximum exactly.
				// Otherwise the count uses this view's lighter normal color.
				guildRoleMemberNumTextColor = alertTextColor;
			}
			else if (guildRoleMemberNum != guildRoleMemberMaxNum)
			{
				guildRoleMemberNumTextColor = normalTextColor;
			}
			guildRoleMemberNumValueText.text = "<color=" + guildRoleMemberNumTextColor + ">" + guildRoleMemberNum.ToString() + "</color>/" + guildRoleMemberMaxNum.ToString();
		}

		/// <summary>
		/// ギルド役職設定画面、ユーザーリスト画面のアクティブ切り替え
		/// </summary>
		/// <param name="isGuildRole">ギルド役職画面のアクティブ情報（false:ギルドメンバー画面表示）</param>
		public void OnSetGuildRoleConfigurationView(bool isGuildRole)
		{
			// The two pairs are always set opposite to each other, so exactly one of the role view
			// and the member view is visible.
			guildRoleNum.SetActive(isGuildRole);
			guildRoleViewList.SetActive(isGuildRole);

			guildRoleMemberNum.SetActive(!isGuildRole);
			guildRoleMemberViewList.SetActive(!isGuildRole);
		}

		/// <summary>
		/// ギルド役職ボタンの表示切り替え
		/// </summary>
		public void SetGuildRoleMemberButton(int guildRoleMstId)
		{
			// Needs Initialize to have stored guildModel first. For example, if 1 user holds a
			// role whose maximum is 3, the count shows 1/3 in the normal color.
			SetGuildRoleMemberListView(guildModel.GetRetentionUserCountByRoleMstId(guildRoleMstId), guildModel.GetRoleNumByRoleMstId(guildRoleMstId));

			// Computed once per role and shared by every member row; each row then decides from
			// its member's role whether to use it.
			var canAppointRole = guildModel.CanAppointRoleCaseReachdNum(guildRoleMstId);
			foreach (var guildRoleMember in guildRoleMemberList)
			{
				guildRoleMember.GetComponent<GuildRoleMemberList>().OnSetGuildRoleButtonView(guildRoleMstId, canAppointRole);
			}
		}
	}
}
