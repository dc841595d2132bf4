using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Model.PresentBox;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.PresentBox
{
	/// <summary>
	/// プレゼントボックスリストView
	/// </summary>
	public class PresentBoxList : MonoBehaviour
	{
		/// <summary>
		/// プレゼント名Text
		/// </summary>
		[SerializeField] private Text presentNameValueText;

		/// <summary>
		/// プレゼント数Text
		/// </summary>
		[SerializeField] private Text presentCountValueText;

		/// <summary>
		/// SetUI
		/// </summary>
		/// <param name="presentNameValueString"></param>
		/// <param name="presentCountValueNum"></param>
		public void SetUI(string presentNameValueString, int presentCountValueNum)
		{
			presentNameValueText.text = presentNameValueString;
			// The count shows with thousands separators, for example 1234 becomes "×1,234".
			presentCountValueText.text = "×" + presentCountValueNum.ToString("#,0");
		}
	}
}
