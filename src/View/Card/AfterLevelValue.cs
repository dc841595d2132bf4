/*
 * Shows the evolved card's level in the card info modal, digit-grouped. The level is coloured
 * B42F00 only when it differs from the level before evolution.
 */
using Alice.Config;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
    public class AfterLevelValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後レベル
		[SerializeField]
		private Text afterLevelValueText;

		public void SetAfterLevelValueView(int levelValueNum,int beforeLevelValueNum, string defaultTextColorHexidecimal = "382F28")
		{
			if(levelValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}

			// Example: before 40, after 50 gives B42F00; when both are 50 the default colour is
			// used, 382F28 unless the caller overrides it.
			var textColor = levelValueNum == beforeLevelValueNum ? defaultTextColorHexidecimal : "B42F00";

			afterLevelValueText.text = ViewDefine.ColorText(levelValueNum.ToString("#,0"),textColor);
		}
	}
}
