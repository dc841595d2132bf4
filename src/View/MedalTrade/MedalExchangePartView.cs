/*
 * Fills one exchange card for a medal-trade entry. SetObjectView builds the reward icon. SetUI
 * writes the name, price, period and remaining-count texts, stores the ID, priority and price, and
 * decides whether the exchange button and grey overlay are active. CheckIfCanExchange can later
 * disable the button when the held medal count falls below the stored price. SetUI must run before
 * CheckIfCanExchange, because the price it compares against is only stored by SetUI.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.Config;
using UnityEngine.UI;
using Alice.Model.Item;
using Alice.Model.MedalTrade;

namespace Alice.View.MedalTrade
{
	public class MedalExchangePartView : MonoBehaviour
	{
		/// <summary>
		/// Period-line formats. The NoReset pair gives either a fixed no-limit text or a start~end
		/// date range. The Day and Month pairs add the per-period cap, as {2} with dates or {0}
		/// without them.
		/// </summary>
		private const string infoDescriptionDateNoPeriodStr = "交換期限：無";
		private const string infoDescriptionDateNoResetStr = "交換期限：{0}〜{1}";
		private const string infoDescriptionDateDayResetStr = "{0}〜{1}  毎日{2}個為止";
		private const string infoDescriptionDateDayResetNoPeriodStr = "無期限  毎日{0}個為止";
		private const string infoDescriptionDateMonthResetStr = "{0}〜{1}  毎月{2}個為止";
		private const string infoDescriptionDateMonthResetNoPeriodStr = "無期限  毎月{0}個為止";
		/// <summary>
		/// Remaining-count formats, one per reset type; each gets the remaining value passed to
		/// SetUI inside a color tag.
		/// </summary>
		private const string infoDescriptionTimesNoPeriodNoResetStr = "交換個數：還有 <color=#B42F00>{0}</color>個";
		private const string infoDescriptionTimesDayResetStr = "交換個數：本日還有 <color=#B42F00>{0}</color>個";
		private const string infoDescriptionTimesMonthResetStr = "交換個數：本月還有 <color=#B42F00>{0}</color>個";
		/// <summary>
		/// Month and day only, so start and end dates show no year; a start time on March 5 renders
		/// as 03/05.
		/// </summary>
		private const string dateFormatStr = "MM/dd";

		// 勲章交換パーツ（カード）の名前テキスト
		[SerializeField] Text medalNameText = null;

		// 勲章交換パーツ（カード）の「勲章：○○」テキスト
		[SerializeField] Text medalNumText = null;

		// 勲章交換パーツ（カード）の交換ボタンの背景画像
		[SerializeField] Image exchangebuttonImage = null;

		// 勲章交換パーツ（カード）の交換ボタン
		[SerializeField] Button exchangeButton = null;

		// 勲章交換パーツ（カード）の交換ボタンのアニメーショントリガー
		[SerializeField]
		ButtonAnimationTrigger buttonAnimationTrigger = null;

		// 勲章交換パーツ（カード）の交換情報欄テキスト
		[SerializeField] Text infoDescriptionPeriodText = null;

		// 勲章交換パーツ（カード）の交換情報欄テキスト
		[SerializeField] Text infoDescriptionTimesText = null;

		// 勲章交換パーツ（カード）のオブジェクト
		[SerializeField] ObjectPartView objectPartView = null;

		// 勲章交換パーツ（カード）の勲章画像
		[SerializeField] Image medalImage = null;

		// 勲章交換パーツ（カード）の交換上限到達時表示用エリア
		[SerializeField] Image greyoutForeground = null;

		// 勲章交換マスタデータID
		int medalTradeMstId;

		// 表示優先度
		int priority;

		// 消費勲章枚数
		int medalPrice;

		/// <summary>残り交換可能かどうかの判定結果格納変数</summary>
		bool stillExchangeable;

		/// <summary>オブジェクトパートビュー</summary>
		public ObjectPartView ObjectPartView { get { return objectPartView; } }


		/// <summary>勲章交換マスタデータID</summary>
		public int MedalTradeMstId { get { return medalTradeMstId; } }

		/// <summary>表示優先度</summary>
		public int Priority { get { return priority; } }

		/// <summary>残り交換可能かどうか</summary>
		public bool StillExchangeable { get { return stillExchangeable; } }

		/// <summary>
		/// オブジェクトパートビューの設定を行う
		/// </summary>
		public void SetObjectView(MedalTradeMstModel mstModel)
		{
			// SetData comes before Instantiate: the record's object type, object ID and count are
			// handed over first, then Instantiate is called with the M image size.
			objectPartView.SetData(mstModel.medalTradeMstRecord.objectType, mstModel.medalTradeMstRecord.objectId, mstModel.medalTradeMstRecord.num);
			objectPartView.Instantiate(ObjectPartView.ObjectImageSize.M);
		}

		/// <summary>
		/// テキスト、パラメータ、アニメーション有無、ボタンの有効無効の設定を行う。
		/// </summary>
		/// <param name="mstModel">勲章交換マスターモデル</param>
		/// <param name="medalNum">勲章所持数</param>
		/// <param name="exchangedNum">今期の交換回数</param>
		/// <param name="remaining">残り交換可能回数</param>
		public void SetUI(ItemMstModel itemMstModel, MedalTradeMstModel mstModel, int medalNum, int exchangedNum, int remaining, Sprite medalImageSprite)
		{
			// オブジェクト名の表示を切り替える
			medalNameText.text = mstModel.medalTradeMstRecord.name;

			// 勲章交換必要枚数を表示する
			medalNumText.text = Mathf.Clamp(mstModel.medalTradeMstRecord.medalNum, 0, itemMstModel.MaxNum).ToString("#,0");

			// 勲章画像を設定する
			medalImage.sprite = medalImageSprite;
			// 表示優先度を保持しておく
			priority = mstModel.medalTradeMstRecord.priority;

			// 勲章交換マスタデータIDを保持しておく
			medalTradeMstId = mstModel.medalTradeMstRecord.medalTradeMstId;

			// 消費勲章枚数を保持しておく
			medalPrice = mstModel.medalTradeMstRecord.medalNum;

			// The reset type picks the format pair. In each of the three cases IsPermanent chooses
			// between the no-period text and the start~end text, and the count line shows the
			// remaining value as passed in.
			switch (mstModel.medalTradeMstRecord.resetType)
			{
				// リセットタイプ「なし」の場合
			case (int)MedalTradeMstModel.MedalResetType.NoReset:
				{
					if (mstModel.IsPermanent())
					{
						infoDescriptionPeriodText.text = infoDescriptionDateNoPeriodStr;
					}
					else
					{
						infoDescriptionPeriodText.text = string.Format(infoDescriptionDateNoResetStr, mstModel.medalTradeMstRecord.startTime.ToString(dateFormatStr), mstModel.medalTradeMstRecord.endTime.ToString(dateFormatStr));
					}
					infoDescriptionTimesText.text = string.Format(infoDescriptionTimesNoPeriodNoResetStr, remaining);
				}	
				break;

				// リセットタイプ「日単位」の場合
			case (int)MedalTradeMstModel.MedalResetType.DayReset:
				{
					if (mstModel.IsPermanent())
					{
						// The cap shown is the record's maxTradeCount, not the remaining value;
						// maxTradeCount 5 with remaining 2 shows 5 here and 2 on the count line.
						infoDescriptionPeriodText.text = string.Format(infoDescriptionDateDayResetNoPeriodStr, mstModel.medalTradeMstRecord.maxTradeCount);
					}
					else
					{
						infoDescriptionPeriodText.text = string.Format(infoDescriptionDateDayResetStr, mstModel.medalTradeMstRecord.startTime.ToString(dateFormatStr), mstModel.medalTradeMstRecord.endTime.ToString(dateFormatStr), mstModel.medalTradeMstRecord.maxTradeCount);
					}
					infoDescriptionTimesText.text = string.Format(infoDescriptionTimesDayResetStr, remaining);
				}	
				break;

				// リセットタイプ「月単位」の場合
			case (int)MedalTradeMstModel.MedalResetType.MonthReset:
				{
					if(mstModel.IsPermanent())
					{
						infoDescriptionPeriodText.text = string.Format(infoDescriptionDateMonthResetNoPeriodStr, mstModel.medalTradeMstRecord.maxTradeCount);
					}
					else
					{
						infoDescriptionPeriodText.text = string.Format(infoDescriptionDateMonthResetStr, mstModel.medalTradeMstRecord.startTime.ToString(dateFormatStr), mstModel.medalTradeMstRecord.endTime.ToString(dateFormatStr), mstModel.medalTradeMstRecord.maxTradeCount);
					}

					infoDescriptionTimesText.text = string.Format(infoDescriptionTimesMonthResetStr, remaining);
				}	
				break;

			// An unknown reset type only logs a warning, so both info texts keep whatever they
			// held before, while the button state below is still updated.
			default:
				Debug.LogWarning("不明のリセットタイプ：" + mstModel.medalTradeMstRecord.resetType);
				break;
			}

			// 「勲章数 ＜ 必要勲章数」 or 「交換回数が上限に達している」場合
			if (medalNum < mstModel.medalTradeMstRecord.medalNum || remaining <= 0)
			{
				// 交換ボタンを無効・有効化する（画面遷移を発生しないようにする）
				exchangeButton.interactable = exchangeButton.enabled = false;
				// The animation trigger is switched off together with the button, and the else
				// branch turns both back on, so repeated SetUI calls leave them in the same state.
				buttonAnimationTrigger.enabled = false;

				// ボタンの背景を灰色で表示する
				exchangebuttonImage.color = ViewDefine.buttonDisableColor;
			}
			// 交換回数が上限に達していない、かつ勲章数 ≧ 必要勲章数の場合
			else
			{
				// 交換ボタンを無効・有効化する（画面遷移を可能にする）
				exchangeButton.interactable = exchangeButton.enabled = true;
				buttonAnimationTrigger.enabled = true;

				// ボタンの背景を青色で表示する
				exchangebuttonImage.color = ViewDefine.buttonEnableColor;
			}

			// 交換可能上限をチェックする
			stillExchangeable = (remaining > 0);
			// The overlay depends only on remaining, not on medals held. A card with remaining 2
			// but too few medals gets a grey button and no overlay, while remaining 0 gets both.
			greyoutForeground.enabled = !stillExchangeable;
		}

		/// <summary>
		/// 決疑ボタンタップ時に必要数に足りているかどうかのチェックをする
		/// </summary>
		/// <param name="remainingMedalCount">勲章所持数</param>
		public void CheckIfCanExchange(int remainingMedalCount)
		{
			// This only disables and never re-enables; a later SetUI call is what restores the
			// button. With price 10, holding 7 disables it, and holding 10 leaves the current
			// state untouched.
			if (medalPrice > remainingMedalCount)
			{
				exchangeButton.interactable = exchangeButton.enabled = false;
				buttonAnimationTrigger.enabled = false;

				// ボタンの背景を灰色で表示する
				exchangebuttonImage.color = ViewDefine.buttonDisableColor;
			}
		}
	}
}
