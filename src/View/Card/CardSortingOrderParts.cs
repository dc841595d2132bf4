using Alice.Model.Card;
using UnityEngine;

namespace Alice.View.Card {

	/// <summary>
	/// 昇順・降順ボタンのパーツ. Pressing it selects its order in the parent popup.
	/// </summary>
	public class CardSortingOrderParts : MonoBehaviour {

		/// <summary>
		/// 選択中
		/// </summary>
		[SerializeField] GameObject selectedObject = null;

		/// <summary>
		/// 未選択
		/// </summary>
		[SerializeField] GameObject unselectedObject = null;

		CardOrderType orderType;

		public void Initialize(CardOrderType orderType) {
			this.orderType = orderType;
		}

		public void SetButtonStatus(CardOrderType selected) {
			bool isSelected = selected == orderType;
			selectedObject.SetActive(isSelected);
			unselectedObject.SetActive(!isSelected);
		}

		/// <summary>
		/// ボタン押下時
		/// </summary>
		public void OnClickButton() {
			GetComponentInParent<CardSortingPopupParts>().OnSetOrderTypeButton((int)orderType);
		}
	}
}
