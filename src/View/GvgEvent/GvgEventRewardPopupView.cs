/*
 * Shows the reward popup's three sections: win count, ranking and points. Each section is driven
 * by one master reward list in InitialData. For each section, Show hides it if its list is null or
 * empty. Otherwise it turns every entry into a display name via GetObjectName, skipping blank
 * names and names already seen. It passes the resulting name-to-count map, with the player's
 * matching result, to that section's group view. Card and item master lists are loaded once per
 * call and shared by all lookups. The base popup animation runs only after all three sections are
 * set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Data.GvgEvent;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.GvgEvent;
using Alice.Model.Item;
using Alice.View.Common;
using Aries.Common;
using DG.Tweening;
using UnityEngine;
using RenvaNix.Util;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// グランドバトル報酬ポップアップ
	/// </summary>
	public class GvgEventRewardPopupView : PopupView
	{
		/// <summary>
		/// 画面初期化データクラス
		/// </summary>
		public class InitialData
		{
			/// <summary>
			/// ランキングデータモデル
			/// </summary>
			public GvgEventRankingDataModel RankingDataModel;
			/// <summary>
			/// マスターレスポンスのグランドバトル勝利回数報酬リスト
			/// </summary>
			public List<GvgUltimateRewardMstList> gvgUltimateRewardMstList;
			/// <summary>
			/// GvgEventModelのマスターレスポンスのグランドバトル直近ランキング報酬リスト
			/// </summary>
			public List<GvgUltimateRankingRewardMstList> gvgUltimateRankingRewardMstList;
			/// <summary>
			/// GvgEventModelのマスターレスポンスのグランドバトル獲得ポイント報酬リスト
			/// </summary>
			public List<GvgUltimateWinPointRewardMstList> gvgUltimateWinPointRewardMstList;

			/// <summary>
			/// Copies the four references from the top model; the lists themselves are shared with
			/// it, not duplicated.
			/// </summary>
			public InitialData(GvgEventTopModel gvgEventTopModel)
			{
				RankingDataModel = gvgEventTopModel.RankingDataModel;
				gvgUltimateRewardMstList = gvgEventTopModel.GvgUltimateRewardMstList;
				gvgUltimateRankingRewardMstList = gvgEventTopModel.GvgUltimateRankingRewardMstList;
				gvgUltimateWinPointRewardMstList = gvgEventTopModel.GvgUltimateWinPointRewardMstList;
			}
		}

		// 結果報酬ビュー
		[SerializeField] private GvgEventRewardPopupGroupView pointResultView = null;
		[SerializeField] private GvgEventRewardPopupGroupView rankResultView = null;
		[SerializeField] private GvgEventRewardPopupGroupView winLoseResultView = null;
	
		/// <summary>
		/// Replaced on each Show by casting the passed data; everything below reads from it.
		/// </summary>
		private InitialData initData = null;
		
		/// <summary>
		/// Per-section maps from reward display name to count, filled by Show and handed to the
		/// matching group view.
		/// </summary>
		private Dictionary<string, int> pointResultMapTMP = new Dictionary<string, int>();
		private Dictionary<string, int> rankResultMapTMP = new Dictionary<string, int>();
		private Dictionary<string, int> winLoseResultMapTMP = new Dictionary<string, int>();
	
		public override void Show<T>(Transform container, T data, Action action = null)
		{
			// Null data returns before DoShow, so the popup is never displayed.
			if (data == null)
			{
				return;
			}
			
			initData = data as InitialData;
			
			// Fetched once here and reused by every GetObjectName call in all three sections.
			var cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
			var itemMstModelList = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();
			
			#region 勝利数に応じた報酬表示

			// GvgEventModelのマスターレスポンスのグランドバトル勝利回数報酬リストがなしの時
			if (initData.gvgUltimateRewardMstList.IsNullOrEmpty())
			{
				// With no win rewards defined, the whole section is hidden, not shown empty.
				winLoseResultView.gameObject.SetActive(false);
			}
			else
			{
				// 報酬表示用の文字列へ変換
				foreach (var gvgUltimateRewardMst in initData.gvgUltimateRewardMstList)
				{
					/* いる（バグ？）
					 * objectTypeが101（親密度限定）と102（開放済みタイトル）
					 * どちらもobjectIdではなく、numに数字が入っている
					 * 101は不明だが、102は開放済みタイトルのID
					 * 見た感じでは想定外の値でないので無視する
					 */
					var rewardText = GetObjectName(gvgUltimateRewardMst.objectType, gvgUltimateRewardMst.objectId, cardMstModelList, itemMstModelList);
					// An empty name means the entry has no displayable object, including types 101
					// and 102, so it gets no row.
					if (rewardText == string.Empty)
					{
						continue;
					}
                       
					// 1行だけ表示されないバグを対応する
					if (!winLoseResultMapTMP.ContainsKey(rewardText))
					{
						winLoseResultMapTMP.Add(rewardText, gvgUltimateRewardMst.num);
					}
				}
				
				// The win flag comes from the first entry's result equalling 1. Index 0 exists
				// because the empty case was handled above.
				winLoseResultView.SetWinLoseUI(winLoseResultMapTMP, initData.gvgUltimateRewardMstList[0].result == 1);
			}
			#endregion
			
			#region ランキング順位に応じた報酬表示
			
			// GvgEventModelのマスターレスポンスのグランドバトル直近ランキング報酬リストがなしの時
			if (initData.gvgUltimateRankingRewardMstList.IsNullOrEmpty())
			{
				rankResultView.gameObject.SetActive(false);
			}
			else
			{
				// 結果報酬用の文字列へ変換
				foreach (var gvgUltimateRankingRewardMst in initData.gvgUltimateRankingRewardMstList)
				{
					/* いる（バグ？）
					 * objectTypeが101（親密度限定）と102（開放済みタイトル）
					 * どちらもobjectIdではなく、numに数字が入っている
					 * 101は不明だが、102は開放済みタイトルのID
					 * 見た感じでは想定外の値でないので無視する
					 */
					var rewardText = GetObjectName(gvgUltimateRankingRewardMst.objectType, gvgUltimateRankingRewardMst.objectId, cardMstModelList, itemMstModelList);
					if (rewardText == string.Empty)
					{
						continue;
					}

					// 1行だけ表示されないバグを対応する
					if (!rankResultMapTMP.ContainsKey(rewardText))
					{
						rankResultMapTMP.Add(rewardText, gvgUltimateRankingRewardMst.num);
					}
				}

				// The ranking section is paired with the player's ranking from RankingDataModel.
				rankResultView.SetRankUI(rankResultMapTMP, initData.RankingDataModel.Ranking);
			}
			#endregion

			#region ポイント数に応じた報酬表示

			// GvgEventModelのマスターレスポンスのグランドバトル獲得ポイント報酬リストがなしの時
			if (initData.gvgUltimateWinPointRewardMstList.IsNullOrEmpty())
			{
				pointResultView.gameObject.SetActive(false);
			}
			else
			{
				// 結果報酬用の文字列へ変換
				foreach (var gvgUltimateWinPointRewardMst in initData.gvgUltimateWinPointRewardMstList)
				{
					/* いる（バグ？）
					 * objectTypeが101（親密度限定）と102（開放済みタイトル）
					 * どちらもobjectIdではなく、numに数字が入っている
					 * 101は不明だが、102は開放済みタイトルのID
					 * 見た感じでは想定外の値でないので無視する
					 */
					var rewardText = GetObjectName(gvgUltimateWinPointRewardMst.objectType, gvgUltimateWinPointRewardMst.objectId, cardMstModelList, itemMstModelList);
					if (rewardText == string.Empty)
					{
						continue;
					}

					// 1行だけ表示されないバグを対応する
					if (!pointResultMapTMP.ContainsKey(rewardText))
					{
						pointResultMapTMP.Add(rewardText, gvgUltimateWinPointRewardMst.num);
					}
				}

				// The point section is paired with WinPoint from the same ranking model.
				pointResultView.SetPointUI(pointResultMapTMP, initData.RankingDataModel.WinPoint);
			}
			#endregion
			
			// アニメーション実行
			base.DoShow(container, action);
		}
		
		private string GetObjectName(int objectType, int objectId, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList)
		{
			var result = string.Empty;
   
			// Types 101 and 102 skip the lookup and return empty, which makes Show drop them. All
			// other types resolve through ObjectModel using the preloaded master lists.
			if (objectType != 101 && objectType != 102)
			{
				result = ObjectModel.GetObjectName(objectType, objectId, cardMstModelList, itemMstModelList);
			}

			return result;
		}
	}
}
