/*
 * Popup view holding an inspector-assigned array of card part GameObjects. Unity's Start hook
 * routes into the public Initialize, so other callers can run the same setup.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace Alice.Controller.CardMerge
{
	public class LimitBreakConfirmPopUpParts : Alice.View.Common.PopupView
	{

		[SerializeField] private GameObject[] CardPartsList = default( GameObject[] );

		//=========================================
		// 初期化
		//=========================================	
		void Start()
		{
			
			Initialize();
		}
		
		//=========================================
		// 初期化
		//=========================================	
		public void Initialize()
		{
			
		}
	}
}
