using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card {

	/// <summary>
	/// ソート種別ボタン一つ分のパーツ. Pressing it selects its type in the parent popup.
	/// </summary>
	public class CardSortingParts : MonoBehaviour {

		/// <summary>
		/// ソート名
		/// </summary>
		[SerializeField] Text sortingNameText = null;

		/// <summary>
		/// 選択中
		/// </summary>
		[SerializeField] GameObject selectedObject = null;

		/// <summary>
		/// 未選択
		/// </summary>
		[SerializeField] GameObject unselectedObject = null;

		CardSortingType sortingType;

		public void Initialize(CardSortingType sortingType, string name) {
			this.sortingType = sortingType;
			sortingNameText.text = name;
		}

		/// <summary>
		/// selected is the type chosen in the popup.
		/// </summary>
		public void SetButtonStatus(CardSortingType selected) {
			bool isSelected = selected == sortingType;
			selectedObject.SetActive(isSelected);
			unselectedObject.SetActive(!isSelected);
		}

		/// <summary>
		/// ボタン押下時
		/// </summary>
		public void OnClickButton() {
			GetComponentInParent<CardSortingPopupParts>().OnSetSortirngTypeButton((int)sortingType);
		}
	}
}
