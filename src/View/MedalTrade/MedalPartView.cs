/*
 * Shows one medal series' name, description, clamped held count and icon, and keeps the item and
 * series models it was given so callers can read them back. SetUI must run before the callback
 * overload of SetMedalImage, since that overload loads the sprite from the stored item model. The
 * loading coroutine goes to the job runner when one was set, otherwise it is started on this
 * component.
 */
using System;
using System.Collections;
using UnityEngine;
using Aries.Common;
using Alice.AssetBundle.Item;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.Config;
using Alice.Model.Item;
using Alice.Model.MedalTrade;

namespace Alice.View.MedalTrade
{
	public class MedalPartView : MonoBehaviour
	{
		// 勲章アイコン画像
		[SerializeField] Image medalIconImage = null;

		// 勲章名　テキスト
		[SerializeField] Text medalNameText = null;

		// 数量テキスト
		[SerializeField] Text medalNumberValueText = null;

		// 勲章説明文
		[SerializeField] Text medalDescriptionText = null;

		// 表示優先度
		int priority;

		MedalTradeSeriesMstModel medalTradeSeriesMstModel;

		ItemMstModel itemMstModel;

		/// <summary>
		/// 勲章画像を取得する
		/// </summary>
		public Sprite MedalImageSprite { get { return medalIconImage.sprite; } }

		/// <summary>
		/// 表示優先度
		/// </summary>
		public int Priority { get { return priority; } }

		/// <summary>
		/// 勲章画像を設定する
		/// </summary>
		public void SetMedalImage(Sprite sprite)
		{
			medalIconImage.sprite = sprite;
		}

		/// <summary>
		/// 画像読み込みのコルーチンを実行する処理
		/// </summary>
		Action<IEnumerator> jobRunner;

		public void SetJobRunner(Action<IEnumerator> jobRunner)
		{
			this.jobRunner = jobRunner;
		}

		/// <summary>
		/// 勲章画像を読み込み、読み込めたら callback に渡す
		/// </summary>
		public void SetMedalImage(Action<Sprite> callback)
		{
			var job = AriesSingleton<ItemAssetLoader>.Instance.LoadItemSprite(itemMstModel, callback);
			// Without a runner the job is started with StartCoroutine on this MonoBehaviour, which
			// requires this GameObject to be active at that moment.
			if (jobRunner != null)
			{
				jobRunner(job);
			}
			else
			{
				StartCoroutine(job);
			}
		}

		public MedalTradeSeriesMstModel MedalTradeSeriesMstModel { get { return medalTradeSeriesMstModel; } }

		public ItemMstModel ItemMstModel { get { return itemMstModel; } }

		public void SetUI(ItemMstModel itemMstModel, MedalTradeSeriesMstModel model, int count)
		{
			this.itemMstModel = itemMstModel;
			this.medalTradeSeriesMstModel = model;

			// 勲章名の表示を切り替える
			medalNameText.text = model.medalTradeSeriesMstRecord.name;

			// 勲章説明文の表示を切り替える
			medalDescriptionText.text = model.medalTradeSeriesMstRecord.description;

			// 勲章所持数の表示を切り替える
			count = Mathf.Clamp(count, 0, itemMstModel.MaxNum);
			// The count is clamped to 0..MaxNum before display, so a negative count shows 0 and
			// one above MaxNum shows MaxNum. A clamped 0 is drawn in red, and anything else in
			// dark brown.
			medalNumberValueText.text = count.ToString("#,0");
			medalNumberValueText.color = (count == 0) ? ViewDefine.labelRedColor : ViewDefine.labelDarkBrownColor;

			// 表示優先度を保持しておく
			priority = model.medalTradeSeriesMstRecord.priority;
		}
	}
}
