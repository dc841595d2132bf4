/*
 * Shows the evolved card's experience material value in the card info modal, digit-grouped, in the
 * fixed colour B42F00.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

namespace Alice.View.Card
{
    public class AfterExperienceValue : MonoBehaviour
	{
		//(カード情報モーダル)進化後経験値値素材
		[SerializeField]
		private Text experienceValueText;
		
				public void SetAfterExperienceyValueView(int experienceValueNum)
		{
			// A negative value is logged and the old text is kept; zero is displayed as "0".
			if(experienceValueNum < 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			experienceValueText.text = "<color=#B42F00>"+ experienceValueNum.ToString("#,0") + "</color>";
		}
	}
}
