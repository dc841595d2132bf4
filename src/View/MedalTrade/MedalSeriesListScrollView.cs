/*
 * Builds the list of medal series cards inside a scroll view. Each card is instantiated from the
 * prefab, filled, given a coroutine runner and kept in a list. After every CreateMedalPartView
 * call the whole list is re-parented under the content and reactivated in ascending priority
 * order.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Alice.Model;
using Alice.Model.Item;
using Alice.Model.MedalTrade;

namespace Alice.View.MedalTrade
{
	/// <summary>
	/// シリーズの勲章リストコンテナ。内部に表示リストが入る
	/// </summary>
	public class MedalSeriesListScrollView : MonoBehaviour
	{
		// 勲章表示オブジェクト
		[SerializeField] MedalPartView medalPartsPrefab = null;

		// 勲章リストコンテナTransform
		[SerializeField] RectTransform medalScrollViewContentParent = null;

		// 勲章パーツリスト
		List<MedalPartView> medalPartViewList = new List<MedalPartView>();

		/// <summary>
		/// 勲章パーツリストへ追加
		/// </summary>
		/// <returns>The medal parts view.</returns>
		public MedalPartView AddMedalPartView(ItemMstModel itemMstModel, MedalTradeSeriesMstModel model, int count)
		{
			// New cards start inactive and are not under the content parent yet; they appear only
			// once SortByPriority parents and activates them.
			MedalPartView medalParts = Instantiate<MedalPartView>(medalPartsPrefab);
			medalParts.gameObject.SetActive(false);
			medalParts.SetUI(itemMstModel, model, count);
			medalPartViewList.Add(medalParts);

			return medalParts;
		}

		/// <summary>
		/// 勲章パーツを作って表示優先度順に並べる。所持データがなければ所持数0。
		/// runJob は画像読み込みなどのコルーチンを実行する
		/// </summary>
		public MedalPartView CreateMedalPartView(ItemDataModel itemDataModel, ItemMstModel itemMstModel, MedalTradeSeriesMstModel model, Action<IEnumerator> runJob)
		{
			// Null item data counts as holding zero medals.
			MedalPartView medalParts = AddMedalPartView(itemMstModel, model, itemDataModel == null ? 0 : itemDataModel.Num);
			medalParts.SetJobRunner(runJob);
			SortByPriority();
			return medalParts;
		}

		/// <summary>
		/// 表示優先度に基づく昇順でリストを並び変える
		/// </summary>
		public void SortByPriority()
		{
			//  medalPartViewListのソート
			List<MedalPartView> tmpMedalPartViewList = medalPartViewList.OrderBy(x => x.Priority).ToList();

			// medalPartViewListを全て非表示
			foreach (MedalPartView mp in tmpMedalPartViewList)
			{
				// Every card is deactivated here first, then reactivated in sorted order in the
				// loop below. OrderBy is a stable sort, so cards with equal priority keep their
				// creation order.
				mp.transform.SetParent(medalScrollViewContentParent, false);
				mp.gameObject.SetActive(false);
			}

			// 昇順に並び変えたmedalPartViewListを全て表示
			foreach (MedalPartView mp in tmpMedalPartViewList)
			{
				mp.transform.SetParent(medalScrollViewContentParent, false);
				mp.gameObject.SetActive(true);
			}
		}
	}
}
