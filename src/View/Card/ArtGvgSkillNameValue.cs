/*
 * Copies a skill name string into its Text label as given, with no null or empty check, unlike the
 * name view after evolution.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// ArtGVGスキル名前値
	/// </summary>
	public class ArtGvgSkillNameValue : MonoBehaviour
	{
		[SerializeField]
		private Text artGvgSkillNameValueText;

		/// <summary>
		/// ArtGVGスキル名前値
		/// </summary>
		/// <param name="artGvgSkillNameValueString"></param>
		public void SetArtGvgSkillNameValueView(string artGvgSkillNameValueString)
		{
			artGvgSkillNameValueText.text = artGvgSkillNameValueString;
		}
	}
}
