/*
 * On Start, writes the fixed value 11 into the arena support skill SP label, digit-grouped and
 * coloured B42F00. The private setter is called only from Initialize, so no other value reaches
 * this label.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{	
	public class AfterGvgSupportSkillSpValue : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
			Initialize ();
		}

		//(カード情報モーダル)進化後競技場補助技能蓄積値
		[SerializeField]
		private Text afterGvgSupportSkillSpValueText;

		public void Initialize ()
		{
			// The number is passed as a literal here and is not read from any model.
			SetAfterGvgSupportSkillSpValueView (11);
		}

		private void SetAfterGvgSupportSkillSpValueView(int afterGvgSupportSkillSpValueNum)
		{
			// A negative value would be logged and skipped, but the literal 11 always passes.
			if(afterGvgSupportSkillSpValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}

			afterGvgSupportSkillSpValueText.text = "<color=#B42F00>" + afterGvgSupportSkillSpValueNum.ToString("#,0") + "</color>";
		}

	}
}
