using Alice.EventHandler.Card;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
	/// <summary>
	/// カード種別の選択ボタン: a click tells the controller the card type this button stands for.
	/// </summary>
	public class CardTypeSelectButton : BaseButton<ISelectCardTypeEventHandler>
	{
		[SerializeField]
		private CardType buttonCardType;

		public CardType ButtonCardType
		{
			get { return buttonCardType; }
		}

		public Button SelectButton
		{
			get { return GetComponent<Button>(); }
		}

		public override void Execute(ISelectCardTypeEventHandler controller)
		{
			controller.OnSelectCardType(buttonCardType);
		}
	}
}
