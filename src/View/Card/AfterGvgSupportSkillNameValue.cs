/*
 * On Start, writes a fixed literal string into the arena support skill name label, coloured
 * B42F00. The setter is private and is called only from Initialize, so this label can show no
 * other name.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{	
	public class AfterGvgSupportSkillNameValue : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
			// Unity runs Start once, when the component is first enabled.
			Initialize ();
		}

		//(カード情報モーダル)進化後競技場補助技能名
		[SerializeField]
		private Text afterGvgSupportSkillNameValueText;


		public void Initialize ()
		{
			SetAfterGvgSupportSkillNameValueView ("進化後競技場輔助技能名稱");
		}

		private void SetAfterGvgSupportSkillNameValueView(string afterGvgSupportSkillNameValueString)
		{
			// The literal passed by Initialize is never empty, so this branch is not reached.
			if(string.IsNullOrEmpty(afterGvgSupportSkillNameValueString))
			{
				Debug.LogError("値が存在しない",this);
				return;
			}

			afterGvgSupportSkillNameValueText.text = "<color=#B42F00>"+ afterGvgSupportSkillNameValueString + "</color>";
		}

	}
}
