/*
 * Rebuilds the guild ranking list. Initialize destroys the previous rows and creates one row from
 * the prefab for each non-null model. It fills each row through GvgEventGuildRankingListView, then
 * moves the vertical scrollbar to 1. guildRankingList tracks the rows created here so the next
 * Initialize can remove them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Guild;
using Alice.View.GuildRanking;
using UnityEngine.EventSystems;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：ギルドランキング一覧リスト表示スクロールView
	/// </summary>
	public class GvgEventGuildRankingListScrollView : MonoBehaviour
	{
		// スクロールバーの最大値
		private const int maxScrollbarValue = 1;

		[SerializeField] private UnityEngine.UI.ScrollRect scrollView;

		[SerializeField] private GameObject guildRankingViewList;

		[SerializeField] private List<GameObject> guildRankingList;

		[SerializeField] private GameObject guildRankingListPrefab;

		public void Initialize( List<GuildGvgEventRankingGuildModel> guildGvgEventRankingGuildModelList )
		{
			Clear();

			foreach ( GuildGvgEventRankingGuildModel guildGvgEventRankingGuildModel in guildGvgEventRankingGuildModelList ) {
				if ( guildGvgEventRankingGuildModel == null ) {
					continue;
				}
				AddListItem( guildGvgEventRankingGuildModel );
			}

			scrollView.verticalScrollbar.value = maxScrollbarValue;
		}

		private void Clear()
		{
			// DestroyImmediate removes the old rows at once, before new rows are added in the same
			// call, rather than at the end of the frame.
			guildRankingList.ForEach( prefab => DestroyImmediate( prefab ) );
			guildRankingList.Clear();
		}

		private void AddListItem( GuildGvgEventRankingGuildModel guildGvgEventRankingGuildModel )
		{
			var guildRankingGvgEventObj = Instantiate( guildRankingListPrefab, Vector3.zero, Quaternion.identity );
			// Passing false keeps the prefab's local position, rotation and scale under the list
			// parent instead of preserving its world position.
			guildRankingGvgEventObj.transform.SetParent( guildRankingViewList.transform, false );
			guildRankingList.Add( guildRankingGvgEventObj );

			var guildGvgEventData = guildGvgEventRankingGuildModel.GuildGvgEventRankingGuildDataModel;

			var guildRankingListView = guildRankingGvgEventObj.GetComponent<GvgEventGuildRankingListView>();
			// Initialize runs before the texts are set, and it hides the detail button for a
			// dissolved guild.
			guildRankingListView.Initialize( guildGvgEventRankingGuildModel );
			guildRankingListView.SetGuildRankingListView(
				guildGvgEventRankingGuildModel.IsOwnGuild,
				guildGvgEventData.Ranking,
				guildGvgEventData.GuildName,
				guildGvgEventData.GuildLevel,
				guildGvgEventData.MemberNum,
				guildGvgEventData.GuildMasterName,
				guildGvgEventData.GuildPoint,
				guildGvgEventData.WinPoint
			);
		}
	}
}
