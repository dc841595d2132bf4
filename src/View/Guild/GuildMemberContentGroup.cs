/*
 * Builds a list of rows by cloning the row prefab under the container object and keeping each
 * clone in a list; Start adds five rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace  Alice.View.Guild
{
	public class GuildMemberContentGroup : MonoBehaviour
	{
//ギルド招待一覧インスタンス
		[SerializeField]GameObject setGuildMemberInstance;
//ギルド招待一覧パーツ
		[SerializeField]GameObject guildMemberParts;
//ギルド招待一覧List
		[SerializeField]List<GameObject> guildMemberPartsList = new List<GameObject> ();

		void Start ()
		{
			SetrecommendedGuildSelect (5);
		}

		public void SetrecommendedGuildSelect (int recommendedGuildListValue)
		{
			// Each call appends clones without removing earlier ones, so calling twice with 5
			// leaves ten rows; a zero or negative count adds none.
			for (int i = 0; i < recommendedGuildListValue; i++) {
				GameObject guildMemberPartsListInstance = Instantiate (guildMemberParts);
				guildMemberPartsListInstance.transform.SetParent (setGuildMemberInstance.transform, false);
				guildMemberPartsList.Add (guildMemberPartsListInstance);
			}
		}
	}
}
