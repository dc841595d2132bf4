/*
 * Shows the message after an exchange. When the server response names a released character, its
 * message is shown as is. Otherwise the text is built from the item name and a quantity suffix,
 * and then the dialog is displayed.
 */
using UnityEngine;
using System;
using Alice.View.Common;
using UnityEngine.UI;
using Alice.Net.Http.MedalTrade;

namespace Alice.View.MedalTrade
{
	/// <summary>
	/// 勲章交換確認ダイアログ
	/// Viewのみを保持する。
	/// *.cs.meta
	/// Resources/Prefabs/MedalTrade/MedalTradeExchangeConfirmPopupView.prefab
	/// Resources/Prefabs/MedalTrade/MedalTradeExchangeConfirmPopupView.prefab.meta
	/// </summary>
	public class MedalTradeExchangeConfirmPopupView : PopupView
	{
		/// <summary>
		/// Payload for Show: item name, amount per exchange, number of exchanges and the server
		/// response.
		/// </summary>
		public class InitialData
		{
			public string itemName;
			public int fixExchangeCount;
			public int timesExchangedCount;
			public ExchangeItemRes exchangeItemRes;
			public InitialData(string itemName, int fixExchangeCount, int timesExchangedCount, ExchangeItemRes exchangeItemRes)
			{
				this.itemName = itemName;
				this.fixExchangeCount = fixExchangeCount;
				this.timesExchangedCount = timesExchangedCount;
				this.exchangeItemRes = exchangeItemRes;
			}
		}

		/// <summary>交換確認テキストフォーマット</summary>
		/// <remarks>
		/// X999を交換確認 
		/// ()付きは減交換の場合のみ（アイテム：30000、交換回数：3の例）
		/// ⇒送信パラメータは交換回数であるが、アイテムの個数(＝交換回数 * 交換数* -10000）を表示する
		/// </remarks>
		const string confirmStr = "{0}{1}已\n<color=#B42F00>送至禮物箱。</color> ";

		/// <summary>交換対象選択確認ダイアログテキストテンプレート</summary>
		const string itemCountTimesStr = " ({0}x{1})";

		/// <summary>交換対象選択確認ダイアログテキストテンプレート</summary>
		const string itemCountOneTimeStr = " (x{0})";

		/// <summary>確認ダイアログテキスト</summary>
		[SerializeField] Text confirmText = null;

		InitialData initData;

		/// <summary>
		/// ダイアログ初期化
		/// </summary>
		public override void Show<T>(Transform container, T data, Action action = null)
		{
			if (data == null)
			{
				return;
			}
			initData = data as InitialData;

			// A nonzero releaseCharacterMstId switches to the message text carried in the server
			// response.
			if(initData.exchangeItemRes.releaseCharacterMstId != 0)
			{
				confirmText.text = initData.exchangeItemRes.message;
			}
			else
			{
				// 文言を差し替えたうえで表示
				string itemCount = string.Empty;
				// The suffix includes the per-exchange amount only when it exceeds one: amount 3
				// and times 2 give " (3x2)", while amount 1 and times 2 give " (x2)".
				if (initData.fixExchangeCount > 1)
				{
					itemCount = string.Format(itemCountTimesStr, initData.fixExchangeCount, initData.timesExchangedCount);
				}
				else
				{
					itemCount = string.Format(itemCountOneTimeStr, initData.timesExchangedCount);
				}
				confirmText.text = string.Format(confirmStr, initData.itemName, itemCount);
			}
			base.DoShow(container, action);
		}
	}
}
