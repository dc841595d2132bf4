/*
 * Shows the one icon matching a card attribute by activating the entry at the attribute's value
 * minus one and hiding every other entry.
 */
using UnityEngine;

namespace Alice.View.Card
{
	/// <summary>
	/// 属性アイコン
	/// </summary>
	public class AttributeIcon : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] attributeIconList;

		/// <summary>
		/// 属性アイコン表示
		/// </summary>
		/// <param name="cardAttribute"></param>
		public void SetAttributeIconTypeView(Alice.Model.Card.CardAttribute cardAttribute)
		{
			// None returns early and leaves the earlier icons as they were.
			if (cardAttribute == Model.Card.CardAttribute.None) {
				return;	
			}

			for (int i = 0; i < attributeIconList.Length; i++) {
				// Example: an attribute with int value 3 activates index 2.
				attributeIconList[i].SetActive(i == ((int)cardAttribute) - 1);
			}
		}
	}
}
