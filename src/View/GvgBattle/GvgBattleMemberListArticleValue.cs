/*
 * Shows one stat cell: a base value and, when there is a change, an up or down mark with the
 * change level and amount in a colour for that direction. With no change, all change parts are
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
	public class GvgBattleMemberListArticleValue : MonoBehaviour
	{
		[SerializeField]
		Text baseValText;
		[SerializeField]
		Text changeLevelText;
		[SerializeField]
		Text changeValText;
		[SerializeField]
		Image changeMark;
		[SerializeField]
		GameObject[] chagnePart;

		[SerializeField]
		Sprite changeMarkUp;
		[SerializeField]
		Sprite changeMarkDown;

		public void SetValue(int baseValue, int changeLevel, int changeValue)
		{
			if(changeValue > 0)
			{
				changeMark.sprite = changeMarkUp;
				changeLevelText.text = changeLevel.ToString();
				changeValText.text = "<color=#a54410ff>"+string.Format("{0:#,###}", changeValue)+"</color>";

				foreach(GameObject obj in chagnePart)
				{
					obj.SetActive(true);
				}
			}else if(changeValue < 0)
			{
				// Negative changes are shown as magnitudes next to the down mark: a level of -2
				// and a value of -250 show as 2 and 250.
				changeMark.sprite = changeMarkDown;
				changeLevelText.text = (-changeLevel).ToString();
				changeValText.text = "<color=#51978aff>"+string.Format("{0:#,###}", (-changeValue))+"</color>";

				foreach(GameObject obj in chagnePart)
				{
					obj.SetActive(true);
				}
			}else{
				foreach(GameObject obj in chagnePart)
				{
					obj.SetActive(false);
				}
			}

			// Zero and negative values use ToString, because #,### would render 0 as empty.
			if(baseValue > 0)
			{
				baseValText.text = string.Format("{0:#,###}", baseValue);
			}else{
				baseValText.text = baseValue.ToString();
			}
		}
	}
}
