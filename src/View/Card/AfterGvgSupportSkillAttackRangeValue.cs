/*
 * On Start, writes a fixed literal string into the arena support skill attack range label,
 * coloured B42F00. The setter is private and is called only from Initialize, so nothing else can
 * put text into this label.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;
namespace Alice.View.Card
{
	public class AfterGvgSupportSkillAttackRangeValue : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
			// Unity calls Start once, before the first frame in which the component is enabled.
			// Initialize can also be called directly to write the same text again.
			Initialize ();
		}

		//(カード情報モーダル)進化後競技場補助技能攻撃範囲
		[SerializeField]
		private Text afterGvgSupportSkillAttackRangeValueText;

		public void Initialize ()
		{
			SetAfterGvgSupportSkillAttackRangeValueView ("進化後競技場輔助技能攻擊範圍");
		}

		private void SetAfterGvgSupportSkillAttackRangeValueView(string afterGvgSupportSkillAttackRangeValueString)
		{
			// With the fixed literal passed in, this guard never trips.
			if(string.IsNullOrEmpty(afterGvgSupportSkillAttackRangeValueString))
			{
				Debug.LogError("値が存在しない",this);
				return;
			}

			afterGvgSupportSkillAttackRangeValueText.text = "<color=#B42F00>" + afterGvgSupportSkillAttackRangeValueString + "</color>";
		}

	}
}
