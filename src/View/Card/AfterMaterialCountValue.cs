/*
 * Shows the material count in "count/max" form for the merging side. Only the count is
 * digit-grouped and coloured B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
    public class AfterMaterialCountValue : MonoBehaviour
	{
		//(100/100)合成する側の中央の枚数
		[Header("枚数")]
		[SerializeField]
		private Text materialCountValueText;

		public void SetAfterMaterialCountValueView(int materialCountValueNum, int materialCountmaxNum)
		{
			// Only the count is checked; the maximum is written as given, even when negative.
			if(materialCountValueNum < 0)
			{
				Debug.LogError("強化素材数値が存在しない",this);
				return;
			}
			
			// Example: 5 and 100 give "<color=#B42F00>5</color>/100". The maximum is not grouped,
			// so 1000 is shown as "1000".
			materialCountValueText.text = "<color=#B42F00>" + materialCountValueNum.ToString ("#,0") + "</color>" + "/" + materialCountmaxNum;
		}
    }
}
