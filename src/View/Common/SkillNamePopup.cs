/*
 * Fills a skill-name popup: SetName writes the label text and SetImage swaps the frame sprite,
 * each by one direct assignment.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Common
{
	public class SkillNamePopup : MonoBehaviour
	{
		[SerializeField]
		private Animator animator;
		[SerializeField]
		private Image frameImage;
		[SerializeField]
		private Text skillName;

		public void SetName(string text)
		{
			skillName.text = text;
		}

		public void SetImage(Sprite sprite)
		{
			frameImage.sprite = sprite;
		}
	}
}
