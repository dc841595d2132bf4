/*
 * Rebuilds the guild member list from a guild model: it writes the member count, destroys the
 * previous rows, then adds one row per member in list order. Each row is cloned from one prefab
 * and configured through components the prefab must carry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Alice.Model.Guild;
using Alice.View.Guild;
using UnityEngine.UI;
using DG.Tweening;

namespace  Alice.View
{
	public class GuildMemberListParts : MonoBehaviour
	{
		//ギルドメンバー一覧
		[SerializeField] GameObject guildMemberViewList;
			//ギルドメンバー一覧List
		[SerializeField] List<GameObject> guildMemberList;
			//ギルドメンバー一覧：メンバーパーツ
		[SerializeField] GameObject guildMemberListPrefab;
		[SerializeField] Text guildJoinMemberNumValueText;

			//所属しているギルドの情報
		public GuildUserConfigModel guildUserConfigModel;

		//ギルドメンバーの初期化
		public void Initialize (GuildMemberList.ViewType viewType, GuildModel guildModel)
		{
			SetMemberNum (guildModel);
			// Clearing before adding keeps repeated Initialize calls from stacking rows.
			ClearList ();
			var ownGuildUserModel = guildModel.GetOwnGuildUserModel ();
			foreach (var guildUserModel in guildModel.GuildUserModelList) {
				var ranking = guildModel.GetGuildUserRanking (guildUserModel);
				// Every row receives the same member count and the viewer's own model, which
				// GuildMemberList uses to pick its button.
				AddListItem (viewType, guildModel, ownGuildUserModel, guildUserModel, guildModel.GuildUserModelList.Count, guildModel.IsOwnGuild, ranking);
			}
		}

		private void ClearList ()
		{
			// DestroyImmediate removes the old rows at once, before new rows are added in the same
			// call.
			guildMemberList.ForEach (prefab => DestroyImmediate (prefab));
			guildMemberList.Clear ();
		}

		private void AddListItem (GuildMemberList.ViewType viewType, GuildModel guildModel, GuildUserModel ownGuildUserModel, GuildUserModel guildUserModel, int guildMemberNum, bool isOwnGuild, int ranking)
		{
			var GuildInstance = Instantiate (guildMemberListPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			GuildInstance.transform.SetParent (guildMemberViewList.transform, false);
			guildMemberList.Add (GuildInstance);
			GuildInstance.GetComponent<SelectFrameImageView> ().OnSetSelectFrameImage (guildUserModel.GuildUserDataModel.IsOwnData);
			GuildInstance.GetComponent<GuildMemberList> ().Initialize (viewType, ownGuildUserModel, guildUserModel, guildMemberNum, isOwnGuild, ranking);
			GuildInstance.GetComponent<GuildUserInformation> ().SetGuildUserInformationView (guildUserModel.GuildUserDataModel.Name, guildUserModel.GuildUserDataModel.Level, guildUserModel.GuildUserDataModel.TotalPower, guildUserModel.GuildUserDataModel.RecentLoginTime);
			// Any rearguard time type above 0 passes true to SetRearguardHopeView; 0 or below
			// passes false.
			GuildInstance.GetComponent<RearguardGvgTime> ().SetRearguardHopeView (guildUserModel.GuildUserDataModel.RearguardGvgTimeType > 0);
		}

		private void SetMemberNum (GuildModel guildModel)
		{
			// E.g. 12 members with a maximum of 20 reads 12/20.
			guildJoinMemberNumValueText.text = String.Format ("{0}/{1}", guildModel.GuildUserModelList.Count, guildModel.GuildConfigModel.MaxGuildDataNum);
		}
}
}
