/*
 * Fills the pickup skill block with a fixed label, the skill name and its icon; SetUI is virtual
 * so the nightmare variant can replace the label.
 */
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
	public class GachaPickupCommonSkillView : MonoBehaviour
	{
		private const string skillLabelString = "注目技能";

		[SerializeField]
		protected Text skillLabelText;

		[SerializeField]
		private Text skillNameText;

		[SerializeField]
		private Image skillIconImage;

		public virtual void SetUI(string skillName, Sprite skillIcon)
		{
			this.skillLabelText.text = "注目技能";
			this.skillNameText.text = skillName;
			this.skillIconImage.sprite = skillIcon;
		}
	}
}
