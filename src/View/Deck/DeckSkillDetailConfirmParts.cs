/*
 * Switches two pairs of on/off button objects so that at most one pair shows its on state. Type 0
 * turns the after pair on, type 1 turns the before pair on, and Start defaults to 1.
 */
using UnityEngine;

namespace Alice.View.Deck
{
	public class DeckSkillDetailConfirmParts : MonoBehaviour
	{

		[SerializeField]
		GameObject afterDeckSkillChengeOnButton;

		[SerializeField]
		GameObject afterDeckSkillChengeOffButton;
	
		[SerializeField]
		GameObject beforeDeckSkillChengeOnButton;

		[SerializeField]
		GameObject beforeDeckSkillChengeOffButton;

		void Start ()
		{
			Initialize ();
		}

		public	void Initialize ()
		{
			OnSetCharacterSkillChengeButton (1);
		}

		/// <summary>
		/// Any other value, such as 2, shows both off buttons and neither on button.
		/// </summary>
		public void OnSetCharacterSkillChengeButton (int skillChengeType)
		{
			afterDeckSkillChengeOnButton.SetActive (skillChengeType == 0);
			afterDeckSkillChengeOffButton.SetActive (!(skillChengeType == 0));
			beforeDeckSkillChengeOnButton.SetActive (skillChengeType == 1);
			beforeDeckSkillChengeOffButton.SetActive (!(skillChengeType == 1));
		}
	}
}
