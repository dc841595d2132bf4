/*
 * Displays the guild member count as current/max with a fixed maximum of 20; Start shows one
 * member, and SetGuildMemberListView redraws the count on each call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
	public class GuildJoinMemberNumView : MonoBehaviour
	{
//ギルド人数表示のテキスト
		[SerializeField] Text guildMemberValueText;

		const int guildMemberMaxNum = 20;
//ギルド推薦の人数最大値
		private string textColor;
		//プレビューのテキストの色
		private string normalTextColor = "#E0D8CB";
		//プレビュー時のテキストの色
		private string alertTextColor = "#B42F00";
		//アラート表示のテキストの色

		void Start ()
		{
			Initialize ();
		}

		public void Initialize ()
		{
			SetGuildMemberListView (1);
		}

		//ギルドメンバーの参加状況を受け取る
		public void SetGuildMemberListView (int guildMemberNum)
		{
			if (guildMemberNum == guildMemberMaxNum) {
				textColor = alertTextColor;
			} else if (guildMemberNum != guildMemberMaxNum) {
				textColor = normalTextColor;
			}

			// The rich-text colour tag wraps only the current count, e.g. 20 gives
			// <color=#B42F00>20</color>/20.
			guildMemberValueText.text = "<color=" + textColor + ">" + guildMemberNum.ToString () + "</color>/" + guildMemberMaxNum.ToString ();
		}
	}
}
