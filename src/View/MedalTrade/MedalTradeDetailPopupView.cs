/*
 * Drives the exchange-quantity dialog. Show reads an InitialData built from the trade record, the
 * held medal count and the times already exchanged, fills texts and sprites, and computes how many
 * exchanges the held medals can pay for. The plus, minus and ALL handlers then move the chosen
 * count within the record's remaining limit and that affordable maximum, and switch the buttons to
 * match. Each handler calls ComputeCurrentResult to show the medals left afterwards. Show must run
 * first, because every handler reads initData and maxExchangePossible.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Alice.View.Common;
using Alice.Model.MedalTrade;

namespace Alice.View.MedalTrade
{
	/// <summary>
	/// 勲章交換選択ダイアログ
	/// Viewのみを保持する。
	/// *.cs.meta
	/// Resources/Prefabs/MedalTrade/MedalTradeDetailPopupView.prefab
	/// Resources/Prefabs/MedalTrade/MedalTradeDetailPopupView.prefab.meta
	/// </summary>
	public class MedalTradeDetailPopupView : PopupView
    {
		/// <summary>
		/// Payload for Show. The constructor derives the remaining limit as maxTradeCount minus
		/// exchangedNum, so 5 and 2 give 3.
		/// </summary>
		public class InitialData
		{
			public MedalTradeMstModel medalTradeMstModel;
			public int objectCount;
			public string itemNameStr;
			public int medalNum;
			public int medalEchangeLimit;
			public int medalCurrentNum;
			public Sprite objectSprite;
			public Sprite medalSprite;
			public InitialData(MedalTradeMstModel mstModel, int medalCurrentNum, int exchangedNum,  Sprite objectSprite, Sprite medalSprite)
			{
				medalTradeMstModel = mstModel;
                objectCount = mstModel.medalTradeMstRecord.num;
				itemNameStr = mstModel.medalTradeMstRecord.name;
				medalNum = mstModel.medalTradeMstRecord.medalNum;
				medalEchangeLimit = mstModel.medalTradeMstRecord.maxTradeCount - exchangedNum;
				this.medalCurrentNum = medalCurrentNum;
				this.objectSprite = objectSprite;
				this.medalSprite = medalSprite;
			}
		}

		/// <summary>交換対象情報取得</summary>
		public int MedalExchangeCurrentValue
		{
			get{ return medalExchangeCurrentValue; }
		}

		/// <summary>交換対象情報取得</summary>
		public MedalTradeMstModel MedalTradeMstModel
        {
            get { return medalTradeMstModel; }
        }
        

		/// <summary>交換対象オブジェクト名</summary>
		[SerializeField] Text itemNameText = null;

		/// <summary>交換に必要な勲章数</summary>
		[SerializeField] Text medalNumText = null;

		/// <summary>交換可能上限数</summary>
		[SerializeField] Text medalLimitText = null;

		/// <summary>交換対象取得数</summary>
		[SerializeField] Text medalExchangeValueText = null;

		/// <summary>交換前の現在持っている数</summary>
		[SerializeField] Text medalCurrentNum = null;

		/// <summary>最終的に残る勲章の数</summary>
		[SerializeField] Text medalResultNum = null;

		/// <summary>(X〇〇)の数量部分</summary>
		[SerializeField] Text countText = null;

		/// <summary>対象オブジェクト画像</summary>
		[SerializeField] Image objectImage = null;

		/// <summary>交換に必要な勲章数の勲章イメージ</summary>
		[SerializeField] Image needMedalImage = null;

		/// <summary>交換に使い、所持している勲章数の勲章イメージ</summary>
		[SerializeField] Image useMedalImage = null;

		/// <summary>交換対象数１増大度テキスト</summary>
		const string cardCountStr = "X{0}";

		/// <summary>勲章交換可能上限テキスト1</summary>
		const string medalLimitMessageStr1 = "此物品還能交換 ";

		/// <summary>勲章交換可能上限テキスト2</summary>
		const string medalLimitMessageStr2 = "{0}";

		/// <summary>勲章交換可能上限テキスト3</summary>
		const string medalLimitMessageStr3 = " 個";

		// 交換対象数現在値
		int medalExchangeCurrentValue;

		// 交換後の勲章持ち数
		int medalExchangeCurrentResult;

		MedalTradeMstModel medalTradeMstModel;

		InitialData initData;

		[SerializeField] public CommonButtonView plusButton;
		[SerializeField] public CommonButtonView minusButton;
		[SerializeField] public CommonButtonView okButton;
		[SerializeField] public CommonButtonView allButton;

		/// <summary>
		/// Number of exchanges the held medals cover, set in Show by integer division; 25 medals at
		/// 10 each gives 2, and the remainder of 5 is dropped.
		/// </summary>
		int maxExchangePossible;

		/// <summary>
		/// ダイアログ初期化
		/// </summary>
		public override void Show<T>(Transform container, T data, Action action = null)
		{
			// A null payload returns before anything is filled or shown.
			if (data == null)
			{
				return;
			}

			initData = data as InitialData;
			medalTradeMstModel = initData.medalTradeMstModel;

			// 交換対象オブジェクト名テキスト
			itemNameText.text = initData.itemNameStr;

			// 左下アイコンの勲章に付随した、必要勲章数テキスト
			medalNumText.text = initData.medalNum.ToString("#,0");

			string medalLimitStr = medalLimitMessageStr1;
			// The limit number sits inside a color tag between the two message parts; a limit of 3
			// renders as the first part, then 3 in color, then the unit text.
			medalLimitStr += string.Format("<color=#{0}>", "B42F00") + string.Format(medalLimitMessageStr2, initData.medalEchangeLimit) + "</color>";
			medalLimitStr += medalLimitMessageStr3;
			// 交換可能上限テキスト
			medalLimitText.text = string.Format(medalLimitStr, initData.medalEchangeLimit);

			// 交換対象数の表示
			medalExchangeValueText.text = medalExchangeCurrentValue.ToString("#,0");

			// 現在持っている数の計算結果表示
			medalCurrentNum.text = initData.medalCurrentNum.ToString("#,0");

			// 最終結果の表示
			ComputeCurrentResult();

			// (X〇〇)の数量部分をセットする
			countText.gameObject.SetActive(initData.objectCount > 1);
			// The X{n} label is always filled but visible only when one exchange grants more than
			// one object; num 1 hides it, and num 3 shows X3.
			countText.text = string.Format(cardCountStr, initData.objectCount);

			// オブジェクト画像のセット
			objectImage.sprite = initData.objectSprite;

			// 必要勲章数個分の画像のセット
			needMedalImage.sprite = initData.medalSprite;

			// 所持している勲章の画像のセット
			useMedalImage.sprite = initData.medalSprite;

			// 交換できる上限値を保持しておく
			maxExchangePossible = initData.medalCurrentNum / initData.medalNum;

			// [-]を無効状態にしておく
			minusButton.SetDisable();
			// [決定]を無効状態にしておく
			okButton.SetDisable();

			// DoShow comes last, once texts, sprites and the initial button states are ready.
			base.DoShow(container, action);
		}

		/// <summary>
		/// マイナスボタン
		/// </summary>
		public void MinusExchange()
		{
			// 交換対象取得数の清算
			medalExchangeCurrentValue = Mathf.Clamp(medalExchangeCurrentValue -= 1, 0, initData.medalEchangeLimit);

			// 交換対象数の表示をする
			medalExchangeValueText.text = medalExchangeCurrentValue.ToString("#,0");

			// At zero there is nothing to exchange, so minus and OK are disabled. A step down
			// always leaves room to go up, so plus and, when assigned, ALL are re-enabled after
			// this branch.
			if (medalExchangeCurrentValue <= 0)
			{
				// [決定]を無効状態にする
				minusButton.SetDisable();
				okButton.SetDisable();
			}
			else
			{
				// [-]を有効状態にする
				minusButton.SetEnable();
				// [決定]を有効状態にする
				okButton.SetEnable();
			}

			// [+]を有効状態にする
			plusButton.SetEnable();
			// allButton may be left unassigned, and every use of it is null-checked.
			if (allButton != null)
			{
				// [all]を有効状態にする
				allButton.SetEnable();
			}
			// 計算結果表示
			ComputeCurrentResult();
		}

		/// <summary>
		/// プラスボタン動作
		/// </summary>
		public void PlusExchange()
        {
			// 交換対象取得数の清算
			medalExchangeCurrentValue = Mathf.Clamp(medalExchangeCurrentValue += 1, 0, Mathf.Min(initData.medalEchangeLimit, maxExchangePossible));

			// 交換対象数の表示をする
			medalExchangeValueText.text = medalExchangeCurrentValue.ToString("#,0");

			// The upper bound is the smaller of the remaining limit and the affordable count. With
			// limit 3 and affordable 2, the second press reaches 2 and disables plus and ALL.
			if (medalExchangeCurrentValue >= initData.medalEchangeLimit || medalExchangeCurrentValue >= maxExchangePossible)
			{
				// [+]を無効状態にする
				plusButton.SetDisable();
				if (allButton != null)
				{
					//[all]を無効状態にする
					allButton.SetDisable();
				}
			}
			else
			{
				// [+]を有効状態にする
				plusButton.SetEnable();
				if (allButton != null)
				{
					//[all]を有効状態にする
					allButton.SetEnable();
				}
			}

			// Minus and OK are only enabled here, never disabled; a press leaves the count at zero
			// only when the upper bound itself is zero, and then they keep their state from Show.
			if (medalExchangeCurrentValue > 0)
			{
				// [－]を有効状態にする
				minusButton.SetEnable();
				// [決定]を有効にする
				okButton.SetEnable();
			}

			// 計算結果表示
			ComputeCurrentResult();
        }

		/// <summary>
		/// 「ALL」ボタンタップ時の処理
		/// </summary>
		public void AllExchange()
		{
			// 交換対象取得数の設定
			int newValue = Mathf.Min(initData.medalEchangeLimit, maxExchangePossible);
			// ALL jumps straight to the upper bound; with limit 5 and 4 medals at 1 each, it sets
			// 4.
			medalExchangeCurrentValue = newValue;

			// 交換対象数の表示をする
			medalExchangeValueText.text = newValue.ToString("#,0");

			// [＋]ボタンを「無効化」する
			plusButton.SetDisable();

			// [－]を有効にする
			minusButton.SetEnable();

			// [決定]を有効にする
			okButton.SetEnable();

			if (allButton != null)
			{
				// [ALL]ボタンを「無効化」する
				allButton.SetDisable();
			}

			// 計算結果表示
			ComputeCurrentResult();
		}

		/// <summary>
		/// 交換後の表示計算を行う
		/// </summary>
		public void ComputeCurrentResult()
		{
			// 現在表持ち数の計算結果
			medalExchangeCurrentResult = initData.medalCurrentNum - initData.medalNum * medalExchangeCurrentValue;

			// 計算結果を表示処理
			medalResultNum.text = medalExchangeCurrentResult.ToString("#,0");

			// The result is held medals minus price times the chosen count, so 25 - 10 × 2 = 5. A
			// negative result disables plus and ALL, and minus and OK are left as they are.
			if (medalExchangeCurrentResult < 0)
			{
				// [+]ボタンを「無効化」する
				plusButton.SetDisable();
				if (allButton != null)
				{
					// [ALL]ボタンを「無効化」する
					allButton.SetDisable();
				}
			}
		}
	}
}
