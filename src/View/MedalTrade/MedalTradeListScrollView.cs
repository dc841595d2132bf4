/*
 * Manages the medal exchange list. AddMedalPartView creates one part per trade master record and
 * remembers its master model in mstModelMap. SetUI then shows the clamped medal count and orders
 * the parts by priority. RefreshUI updates one part after a trade and rechecks every part against
 * the new medal count. Filter shows only parts of the selected sorting types, and DestroyAll
 * empties both collections. UpdateNoItem runs after ordering, filtering and destroying, so the no
 * item object reflects whether any part is active.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Item;
using Alice.Model.MedalTrade;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MedalTrade
{
	/// <summary>
	/// 勲章交換の交換対象リスト：交換パーツを表示優先度順に並べ、所持勲章数を表示し、種類で絞り込む
	/// </summary>
	public class MedalTradeListScrollView : MonoBehaviour
	{
		// 交換パーツ
		[SerializeField] MedalExchangePartView medalExchangePartViewPrefab = null;

		// 交換パーツリストコンテナTransform
		[SerializeField] RectTransform contentParent = null;

		// ソートボタン
		[SerializeField] BaseSortingButtonView baseSortingButtonView = null;

		// 勲章画像
		[SerializeField] Image medalImage = null;

		// 所持勲章数
		[SerializeField] Text medalNumText = null;

		// 交換対象なしの表示
		[SerializeField] GameObject noItemObject = null;

		// 交換パーツリスト
		List<MedalExchangePartView> medalExchangePartViewList = new List<MedalExchangePartView>();

		// 交換パーツごとの勲章交換マスターモデル
		Dictionary<MedalExchangePartView, MedalTradeMstModel> mstModelMap = new Dictionary<MedalExchangePartView, MedalTradeMstModel>();

		/// <summary>
		/// Exposed so callers can reach the sort button.
		/// </summary>
		public BaseSortingButtonView BaseSortingButtonView { get { return baseSortingButtonView; } }

		/// <summary>
		/// 勲章画像を設定する
		/// </summary>
		public void PrepareUI(Sprite medalImageSprite)
		{
			if (medalImage != null)
			{
				medalImage.sprite = medalImageSprite;
			}
		}

		/// <summary>
		/// 残り交換可能回数：上限回数から今期の交換回数を引いた数（0未満にはならない）
		/// </summary>
		public int ComputeRemaining(MedalTradeMstModel mstModel, int exchangedNum)
		{
			// For example, a limit of 5 with 3 trades gives 2, and 7 trades gives 0 rather than
			// -2.
			return Mathf.Max(0, mstModel.medalTradeMstRecord.maxTradeCount - exchangedNum);
		}

		/// <summary>
		/// 交換パーツを追加する
		/// </summary>
		public MedalExchangePartView AddMedalPartView(ItemMstModel itemMstModel, MedalTradeMstModel mstModel, int medalNum, int exchangedNum, Sprite medalImageSprite)
		{
			var part = Instantiate(medalExchangePartViewPrefab);
			// Passing false keeps the prefab's local layout instead of its world position.
			part.transform.SetParent(contentParent, false);
			part.SetObjectView(mstModel);
			part.SetUI(itemMstModel, mstModel, medalNum, exchangedNum, ComputeRemaining(mstModel, exchangedNum), medalImageSprite);
			part.gameObject.SetActive(true);
			medalExchangePartViewList.Add(part);
			// The indexer overwrites any earlier entry, so the map holds one model per part view.
			mstModelMap[part] = mstModel;
			return part;
		}

		/// <summary>
		/// 所持勲章数を表示し、表示優先度の昇順に並べる
		/// </summary>
		public void SetUI(ItemMstModel itemMstModel, int medalNum)
		{
			if (medalNumText != null)
			{
				// The count is clamped to 0..MaxNum before display; for example 12345 with a
				// MaxNum of 9999 shows "9,999".
				medalNumText.text = Mathf.Clamp(medalNum, 0, itemMstModel.MaxNum).ToString("#,0");
			}
			// OrderBy is stable, so parts with equal Priority keep their insertion order; moving
			// each part to the last sibling in that order leaves the children sorted ascending.
			foreach (var part in medalExchangePartViewList.OrderBy(x => x.Priority))
			{
				part.transform.SetAsLastSibling();
			}
			UpdateNoItem();
		}

		/// <summary>
		/// 交換後に該当パーツと所持勲章数を更新する
		/// </summary>
		public void RefreshUI(ItemMstModel itemMstModel, MedalTradeMstModel mstModel, int medalNum, int exchangedNum, Sprite medalImageSprite)
		{
			// Finds the first part with a matching MedalTradeMstId; if none matches, only the
			// other parts and the count are updated.
			var part = medalExchangePartViewList.FirstOrDefault(x => x.MedalTradeMstId == mstModel.medalTradeMstRecord.medalTradeMstId);
			if (part != null)
			{
				part.SetUI(itemMstModel, mstModel, medalNum, exchangedNum, ComputeRemaining(mstModel, exchangedNum), medalImageSprite);
				mstModelMap[part] = mstModel;
			}
			// 他のパーツも所持勲章数が足りるか確認する
			foreach (var other in medalExchangePartViewList)
			{
				// This runs for every part, including the one just updated.
				other.CheckIfCanExchange(medalNum);
			}
			if (medalNumText != null)
			{
				medalNumText.text = Mathf.Clamp(medalNum, 0, itemMstModel.MaxNum).ToString("#,0");
			}
		}

		/// <summary>
		/// 交換パーツをすべて破棄する
		/// </summary>
		public void DestroyAll()
		{
			foreach (var part in medalExchangePartViewList)
			{
				// Destroy takes effect at the end of the frame, but the list is cleared at once,
				// so later calls see no parts.
				Destroy(part.gameObject);
			}
			medalExchangePartViewList.Clear();
			mstModelMap.Clear();
			// With the list now empty, the no item object is shown.
			UpdateNoItem();
		}

		/// <summary>
		/// ソートボタンの表示状態
		/// </summary>
		public void SetSortUI(bool sorted)
		{
			baseSortingButtonView.SetState(sorted);
		}

		/// <summary>
		/// 選択された種類の交換パーツだけ表示する
		/// </summary>
		public void Filter(List<MedalTradeMstModel.MedalExchangeCardSortingType> filterTypes)
		{
			foreach (var part in medalExchangePartViewList)
			{
				// Every listed part has a map entry, because AddMedalPartView adds to both
				// collections together.
				var record = mstModelMap[part].medalTradeMstRecord;
				var type = MedalTradeMstModel.ObjectTypeMatching(record.objectType, record.objectId);
				// A part whose type is not in filterTypes is hidden, so an empty list hides every
				// part.
				part.gameObject.SetActive(filterTypes.Contains(type));
			}
			UpdateNoItem();
		}

		private void UpdateNoItem()
		{
			if (noItemObject != null)
			{
				// This uses activeSelf, so a part counts as shown even when one of its ancestors
				// is inactive.
				noItemObject.SetActive(!medalExchangePartViewList.Any(x => x.gameObject.activeSelf));
			}
		}
	}
}
