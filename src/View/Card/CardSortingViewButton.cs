/*
 * Button whose Execute calls OnClickSortingView on the given sorting-view event handler.
 */
using Alice.View.Common;
using UnityEngine;
using Alice.EventHandler.Card;
using UniRx;

namespace Alice.View.Card{
	public class CardSortingViewButton : BaseButton<ICardSortingViewEventHandler> {

		public override void Execute(ICardSortingViewEventHandler controller) {
			controller.OnClickSortingView();
		}
	}
}
