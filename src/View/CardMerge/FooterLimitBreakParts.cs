/*
 * Footer showing a limit-break count as up to four icons plus a gold cost. Initialize caps the
 * count at 4 and activates each icon whose index is below it (2 turns on the first two, 0 or a
 * negative count turns all off), then hands the cost to CostMoneyValue.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using Alice.View.Card;

namespace Alice.View.CardMerge
{
	public class FooterLimitBreakParts : MonoBehaviour
	{
		//プラスアイコンの開閉
		[SerializeField] private GameObject[] limitBreakOnIcons = default( GameObject[] );
		
		//コイン系パーツ
		[SerializeField] private CostMoneyValue costMoneyValue = default( CostMoneyValue );
		
		public void Initialize(int costGold,int limitBreakCount)
		{
			//限界突破数が4以下に制御
			if(limitBreakCount > 4)
			{
				limitBreakCount = 4;
			}
			//限界突破数を4回分確定された状態を作成し、条件に合わせて制御する
			for( int num = 0;num < 4;num++ )
			{
				limitBreakOnIcons[num].SetActive(num < limitBreakCount);
			}
			
			//必要コインの制御
			costMoneyValue.SetMoneyValueView(costGold);
		}
        
		
		
	}
}
