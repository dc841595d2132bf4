/*
 * Builds role rows and member rows by cloning two prefabs and keeping each clone in its own list;
 * both setters append without clearing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace  Alice.View.Guild
{
	public class RoleSettingContentGroup : MonoBehaviour
	{
//ギルドロール一覧の配置先
		[SerializeField] GameObject setGuildRoleInstance;
//ギルドロール一覧のパーツ
		[SerializeField] GameObject guildRoleParts;
//ギルドロール変更メンバーの一覧
	[SerializeField] GameObject guildMemberParts;
//ギルドロール一覧List
		[SerializeField] List<GameObject> guildRoleList = new List<GameObject> ();
//ギルドロール変更メンバーListの一覧List
	[SerializeField] List<GameObject> guildMemberList = new List<GameObject> ();

		public void SetGuildRoleSelect (int guildRoleListValue)
		{
			// A count of zero or less adds nothing.
			for (int i = 0; i < guildRoleListValue; i++) {
				GameObject guildRoleListInstance = Instantiate (guildRoleParts);
				guildRoleListInstance.transform.SetParent (setGuildRoleInstance.transform, false);
				guildRoleList.Add (guildRoleListInstance);
			}
		}

		public void SetGuildMemberSelect (int guildMemberListValue)
		{
			for (int i = 0; i < guildMemberListValue; i++) {
				GameObject guildMemberListInstance = Instantiate (guildMemberParts);
				// Member rows are parented under the role container, so role and member clones
				// share one parent in the order the calls are made.
				guildMemberListInstance.transform.SetParent (setGuildRoleInstance.transform, false);
				guildMemberList.Add (guildMemberListInstance);
			}
		}
	}
}
