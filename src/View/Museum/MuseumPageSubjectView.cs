/*
 * Sets a museum page's heading text to the given string.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Museum
{
	public class MuseumPageSubjectView : MonoBehaviour
	{
		[SerializeField]
		private Text titleText;

		public void SetUI(string titleText)
		{
			this.titleText.text = titleText;
		}
	}
}
