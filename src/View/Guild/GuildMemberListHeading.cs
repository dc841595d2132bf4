/*
 * Writes the given member count string into the heading text; a null string logs an error and
 * leaves the current text as it is.
 */
using UnityEngine;
using UnityEngine.UI;

namespace  Alice.View.Guild
{
	public class GuildMemberListHeading : MonoBehaviour
	{
//ギルドメンバー現役数
		[SerializeField] Text guildMemberListCountValueText;

		public void SetGuildMemberListCountValueText (string guildMemberListCountValueString)
		{
			if (guildMemberListCountValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			guildMemberListCountValueText.text = guildMemberListCountValueString;
		}
	}
}
