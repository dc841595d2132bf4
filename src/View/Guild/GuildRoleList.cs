/*
 * Renders one row in the guild role list. Initialize fills in the role icon, name, held/max count
 * and description from the role master entry, then decides which action button the viewing user
 * may see. The row's button calls back into the RoleConfigurationParts found among the parents at
 * OnEnable. That call switches the screen to the member list and passes the role master ID stored
 * by SetGuildRoleListView as the role being assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Guild;

namespace Alice.View.Guild
{
	public class GuildRoleList : MonoBehaviour
	{
		[SerializeField]
		GameObject[] gvgRoleIconImageList;
		[SerializeField]
		Text guildRoleNameValueText;
		[SerializeField]
		Text guildRoleNumValueText;
		[SerializeField]
		Text guildRoleDetailValueText;
		[SerializeField]
		GameObject guildRoleButtonParts;
		[SerializeField]
		GameObject guildRoleSetButton;
		[SerializeField]
		GameObject guildMasterMigrationButton;

		string normalTextColor = "#382F28";
		string alertTextColor = "#B42F00";
		string guildRoleNumTextColor;

		int guildRoleMstId;
		RoleConfigurationParts roleConfigurationParts;

		public enum RoleButtonType
		{
			None,
			Setting,
			Migration
		}

		void OnEnable()
		{
			// Looked up on every enable, so the row must sit under a RoleConfigurationParts in the
			// hierarchy; otherwise the field is null when OnClickRoleConfigurationButton runs.
			roleConfigurationParts = GetComponentInParent<RoleConfigurationParts>();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="ownRoleMstId">役職マスタID(自分)</param>
		/// <param name="guildRoleMstModel">役職マスタ</param>
		/// <param name="retentionCount">役職人数</param>
		/// <param name="joinMember">メンバー参加状態</param>
		public void Initialize(int ownRoleMstId, GuildRoleMstModel guildRoleMstModel, int retentionCount, int joinMember)
		{
			//リストの表示設定
			SetGuildRoleListView(guildRoleMstModel.GuildRoleMstId, guildRoleMstModel.GuildRoleName, retentionCount, guildRoleMstModel.GuildRoleNum, guildRoleMstModel.GuildRoleDetail);
			//役職設定ボタンの表示設定
			SetGuildRoleSetView(ownRoleMstId, guildRoleMstModel.GuildRoleMstId, joinMember);
		}

		/// <summary>
		/// 役割リストの表示設定
		/// </summary>
		/// <param name="guildRoleNameValueString">役職名</param>
		/// <param name="guildRoleNum">役職人数</param>
		/// <param name="guildRoleMaxNum">役職最大人数</param>
		/// <param name="guildRoleDetailValueString">役職説明文</param>
		public void SetGuildRoleListView(int guildRoleMstId, string guildRoleNameValueString, int guildRoleNum, int guildRoleMaxNum, string guildRoleDetailValueString)
		{
			this.guildRoleMstId = guildRoleMstId;

			//役職アイコン画像表示設定
			for (int i = 0; i < gvgRoleIconImageList.Length; i++)
			{
				// The role master ID doubles as an index into the icon array, so icon i stands for
				// role ID i. An ID past the array's end leaves every icon hidden.
				gvgRoleIconImageList[i].SetActive(i == (guildRoleMstId));
			}

			guildRoleNameValueText.text = guildRoleNameValueString;

			//役職人数が最大人数と同じなら更新
			if (guildRoleNum == guildRoleMaxNum)
			{
				// Only a role that is exactly full turns red; a count above the maximum falls into
				// the normal-color branch.
				guildRoleNumTextColor = alertTextColor;
			}
			else if (guildRoleNum != guildRoleMaxNum)
			{
				guildRoleNumTextColor = normalTextColor;
			}
			// Rich-text markup colors only the held count. For example, 3 held out of a maximum of
			// 3 gives "<color=#B42F00>3</color>/3".
			guildRoleNumValueText.text = "<color=" + guildRoleNumTextColor + ">" + guildRoleNum.ToString() + "</color>/" + guildRoleMaxNum.ToString();
			guildRoleDetailValueText.text = guildRoleDetailValueString;
		}

		/// <summary>
		/// 役割設定ボタンの表示設定
		/// </summary>
		/// <param name="ownRoleMstId">役職マスタID(自分)</param>
		/// <param name="targetRoleMstId">役職マスタID(対象)</param>
		public void SetGuildRoleSetView(int ownRoleMstId, int targetRoleMstId, int joinMember)
		{
			var roleButtonType = getRoleButtonType(ownRoleMstId, targetRoleMstId, joinMember);
			guildRoleButtonParts.SetActive(roleButtonType != RoleButtonType.None);
			guildRoleSetButton.SetActive(roleButtonType == RoleButtonType.Setting);
			guildMasterMigrationButton.SetActive(roleButtonType == RoleButtonType.Migration);
		}

		RoleButtonType getRoleButtonType(int ownRoleMstId, int targetRoleMstId, int joinMember)
		{
			var roleButtonType = RoleButtonType.None;
			// A joinMember value of 1 hides every role button, whatever the viewer's own role is.
			if (joinMember == 1)
			{
				return roleButtonType;
			}
			// A Master gets the transfer button on the Master row and the setting button on every
			// other row. A SubMaster gets the setting button only on rows that are neither Master
			// nor SubMaster. Any other own role keeps None, which hides the whole button group.
			switch ((GuildRoleType)ownRoleMstId)
			{
				case GuildRoleType.Master:	//自分:ギルドマスター
					if (targetRoleMstId == (int)GuildRoleType.Master)	//対象:ギルドマスター
					{
						roleButtonType = RoleButtonType.Migration;	//ギルドマスター移譲ボタンを表示
					}
					else
					{
						roleButtonType = RoleButtonType.Setting;	//役職設定ボタンを表示
					}
				break;

				case GuildRoleType.SubMaster:	//自分:副ギルドマスター
					if (targetRoleMstId != (int)GuildRoleType.Master && targetRoleMstId != (int)GuildRoleType.SubMaster)	//対象 != ギルドマスター && != 副ギルドマスター
					{
						roleButtonType = RoleButtonType.Setting;	//役職設定ボタンを表示
					}
				break;
			}
			return roleButtonType;
		}

		/// <summary>
		/// クリック時の処理
		/// ユーザーリストを表示する
		/// </summary>
		public void OnClickRoleConfigurationButton()
		{
			// The member view is shown first, and then SetGuildRoleMemberButton refreshes its
			// count and each member row's buttons for this row's role.
			roleConfigurationParts.OnSetGuildRoleConfigurationView(isGuildRole: false);
			roleConfigurationParts.SetGuildRoleMemberButton(guildRoleMstId);
		}
	}
}
