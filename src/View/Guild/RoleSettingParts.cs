/*
 * Shows how many are set to a role by prefixing the given string with "設定中:"; null logs an error
 * and keeps the old text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace  Alice.View.Guild
{
	public class RoleSettingParts : MonoBehaviour
	{
//ロール設定中の人数のテキスト
		[SerializeField] Text roleSettingCountText;

		public void SetRoleSettingCountText (string roleSettingCountString)
		{
			if (roleSettingCountString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			roleSettingCountText.text = "設定中:" + roleSettingCountString;
		}
	}
}
