/*
 * Shows the evolved card's maximum level in the card info modal, digit-grouped and with no colour
 * tag. SetActiveText shows or hides the label.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
	public class AfterLevelMaxValue : MonoBehaviour
	{
        //(カード情報モーダル)進化後最大レベル
        [SerializeField]
        private Text afterLevelMaxValueText;

		public void SetAfterLevelMaxValueView(int levelMaxValueNum)
		{
			// A negative value is logged and the previous text remains.
			if(levelMaxValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			afterLevelMaxValueText.text = levelMaxValueNum.ToString("#,0");
		}

		/// <summary>
		/// Writes exactly the same format as SetAfterLevelMaxValueView, with no "Lv." prefix,
		/// unlike the skill max-level views.
		/// </summary>
		public void SetLimitBreakAfterLevelMaxValueView (int levelMaxValueNum)
		{
			if(levelMaxValueNum < 0){
				Debug.LogError("値が存在しない",this);
				return;
			}

			afterLevelMaxValueText.text = levelMaxValueNum.ToString("#,0");
		}

		public void SetActiveText(bool isActive)
		{
			// This toggles the Text's GameObject rather than this component's.
			afterLevelMaxValueText.gameObject.SetActive(isActive);
		}

	}
}
