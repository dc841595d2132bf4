/*
 * Sets a card's name label, logging an error and keeping the old text when the name is null or
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// カードネーム
	/// </summary>
	public class CardName : MonoBehaviour
	{
		[SerializeField]
		private Text cardNameValueText;		

		/// <summary>
		/// カード名セット
		/// </summary>
		/// <param name="cardNameValueString"></param>
		public void SetCardNameValueView(string cardNameValueString)
		{
			if (string.IsNullOrEmpty(cardNameValueString)) {
				Debug.LogError("値が存在しない", this);
				return;
			}
			// ToString on a string returns that same string, so the name is shown as given.
			cardNameValueText.text = cardNameValueString.ToString();
		}
	}
}
