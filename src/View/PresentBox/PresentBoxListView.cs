using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Model.PresentBox;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.PresentBox
{
	/// <summary>
	/// Gift list of the present box: one row per gift on the current page, the empty message and
	/// the receive-all button.
	/// </summary>
	public class PresentBoxListView : MonoBehaviour
	{
		[SerializeField] private PresentBoxView presentBoxViewPrefab;

		[SerializeField] private Transform contentParent;

		[SerializeField] private GameObject emptyMessageObject;

		[SerializeField] private Button receiveAllButton;

		private readonly List<PresentBoxView> presentBoxViewList = new List<PresentBoxView>();

		/// <summary>
		/// Shows the empty message for an empty list; the receive-all button is usable only with
		/// gifts to take.
		/// </summary>
		public void Init(bool isListEmpty)
		{
			emptyMessageObject.SetActive(isListEmpty);
			SetReceiveAllButtonEnable(!isListEmpty);
			contentParent.gameObject.SetActive(false);
		}

		public void SetUI(PresentBoxDataModel presentBoxDataModel, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList)
		{
			var view = Instantiate(presentBoxViewPrefab);
			view.transform.SetParent(contentParent, false);
			view.SetUI(presentBoxDataModel, cardMstModelList, itemMstModelList);
			view.gameObject.SetActive(true);
			presentBoxViewList.Add(view);
		}

		public void Show()
		{
			contentParent.gameObject.SetActive(true);
		}

		public void DestroyAll()
		{
			foreach (var view in presentBoxViewList)
			{
				Destroy(view.gameObject);
			}
			presentBoxViewList.Clear();
		}

		public void SetReceiveAllButtonEnable(bool enable)
		{
			if (receiveAllButton != null)
			{
				receiveAllButton.interactable = enable;
			}
		}
	}
}
