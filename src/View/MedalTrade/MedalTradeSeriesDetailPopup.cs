/*
 * Popup that shows a medal series' name, description, way to get it and its image, all taken from
 * an InitialData passed to Show.
 */
using System;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MedalTrade
{
	/// <summary>
	/// 勲章シリーズ詳細ポップアップ：名前・説明・入手方法・勲章画像
	/// </summary>
	public class MedalTradeSeriesDetailPopup : PopupView
	{
		/// <summary>
		/// Data passed to Show; the constructor copies each argument into its field.
		/// </summary>
		public class InitialData
		{
			public string name;
			public string description;
			public string wayToGet;
			public Sprite medalImageSprite;

			public InitialData(string name, string description, string wayToGet, Sprite medalImageSprite)
			{
				this.name = name;
				this.description = description;
				this.wayToGet = wayToGet;
				this.medalImageSprite = medalImageSprite;
			}
		}

		[SerializeField] Text medalNameText = null;
		[SerializeField] Text descriptionText = null;
		[SerializeField] Text wayToGetText = null;
		[SerializeField] Image medalImage = null;

		public override void Show<T>(Transform container, T data, Action action = null)
		{
			// Any other data type makes Show return before DoShow, so the popup is not displayed.
			var initData = data as InitialData;
			if (initData == null)
			{
				return;
			}
			medalNameText.text = initData.name;
			descriptionText.text = initData.description;
			wayToGetText.text = initData.wayToGet;
			medalImage.sprite = initData.medalImageSprite;
			// The texts and sprite are set before DoShow, so the popup appears already filled.
			DoShow(container, action);
		}
	}
}
