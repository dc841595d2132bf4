/*
 * Holds the rows of the received gift history. Init shows or hides the empty message and hides the
 * content. SetUI adds one row per record, Show reveals the content and DestroyAll removes the
 * rows. The content stays hidden from Init until Show is called.
 */
using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Model.PresentBox;
using UnityEngine;

namespace Alice.View.PresentBox
{
	/// <summary>
	/// Received-gift history list: one row per received gift on the current page and the empty
	/// message.
	/// </summary>
	public class PresentHistoryListView : MonoBehaviour
	{
		[SerializeField] private PresentHistoryView presentHistoryViewPrefab;

		[SerializeField] private Transform contentParent;

		[SerializeField] private GameObject emptyMessageObject;

		private readonly List<PresentHistoryView> presentHistoryViewList = new List<PresentHistoryView>();

		public void Init(bool isListEmpty)
		{
			emptyMessageObject.SetActive(isListEmpty);
			// The content is hidden here so that the rows added by SetUI appear together when Show
			// runs.
			contentParent.gameObject.SetActive(false);
		}

		public void SetUI(PresentBoxDataModel presentBoxDataModel, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList)
		{
			var view = Instantiate(presentHistoryViewPrefab);
			// Passing false keeps the prefab's local layout.
			view.transform.SetParent(contentParent, false);
			view.SetUI(presentBoxDataModel, cardMstModelList, itemMstModelList);
			view.gameObject.SetActive(true);
			presentHistoryViewList.Add(view);
		}

		public void Show()
		{
			contentParent.gameObject.SetActive(true);
		}

		public void DestroyAll()
		{
			foreach (var view in presentHistoryViewList)
			{
				// Destroy takes effect at the end of the frame, but the list is cleared at once.
				Destroy(view.gameObject);
			}
			presentHistoryViewList.Clear();
		}
	}
}
