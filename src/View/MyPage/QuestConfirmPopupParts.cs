/*
 * Final confirmation popup before a quest. Show takes an InitData holding an item id and the
 * number of clear tickets held. It stores the item id on the OK button's
 * MyPageUseCleaningTicketButton, fills the item image, message and count, and then displays
 * itself. The sprite loads asynchronously, so the image can arrive after the popup appears. With
 * zero or fewer tickets, the count is coloured and the OK button is hidden, so no ticket can be
 * used.
 */
using Alice.Controller.Common;
using Alice.AssetBundle.Item;
using Alice.Model.Item;
using Aries.Common;
using System;
using UnityEngine;
using UnityEngine.UI;
using Aries.Coroutines;
using UnityEngine.EventSystems;
using Alice.View.Common;

namespace Alice.View.MyPage
{
	/// <summary>
	/// クエスト開始最終確認ポップアップパーツ
	/// </summary>
	public class QuestConfirmPopupParts : PopupView
	{
		public class InitData
		{
			public int itemMstId;
			public int cleanTicketNum;

			public InitData(int itemMstId, int cleanTicketNum)
			{
				this.itemMstId = itemMstId;
				this.cleanTicketNum = cleanTicketNum;
			}
		}

		/// <summary>
		///  クリアチケット確認テキスト.
		/// </summary>
		[SerializeField] private Text questConfirmText;

		/// <summary>
		/// 画像要素設定.
		/// </summary>
		[SerializeField] private Image itemImage;

		/// <summary>
		/// 個数設定.
		/// </summary>
		[SerializeField] private Text itemCountNumValueText;

		/// <summary>
		/// OKボタン.
		/// </summary>
		[SerializeField] private GameObject okButton;

		/// <summary>
		/// データ初期化情報.
		/// </summary>
		private InitData initData;

		/// <summary>
		/// テキスト色.
		/// </summary>
		private string textColor = "#B42F00";

		public override void Show<T>(Transform container, T data, Action action = null)
		{
			// With null data the popup is never shown, and the action is not invoked either,
			// because it is only handed to DoShow.
			if (data == null)
			{
				return;
			}

			// Data must be an InitData: the as cast yields null for any other type, and the next
			// line then dereferences it.
			initData = data as InitData;

			// OKに設定アイテム格納
			okButton.GetComponent<MyPageUseCleaningTicketButton>().SetItemMstId(initData.itemMstId);

			// 画像* 説明文 設定
			SetQuestConfirmPopupView(initData.itemMstId, initData.cleanTicketNum);

			DoShow(container, action);
		}

		/// <summary>
		/// クエスト確認ポップアップ
		/// </summary>
		/// <param name="itemMstId">アイテムID</param>
		/// <param name="itemCountValueNum">アイテムの数量</param>
		private void SetQuestConfirmPopupView(int itemMstId, int itemCountValueNum)
		{
			var itemMstModel = AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(itemMstId);

			// アイテム画像の読み込み
			AriesCoroutine.Process(
				AriesSingleton<ItemAssetLoader>.Instance.LoadItemSprite(itemMstModel, (sprite) =>
				{
					// The load can complete after this popup's objects are destroyed, so the Unity
					// reference is checked before the sprite is assigned.
					if (itemImage == null)
					{
						// シーンが存在しない場合は、何もしない.
						return;
					}
					itemImage.sprite = sprite;
				}),
				null
			);

			if (itemCountValueNum <= 0)
			{
				questConfirmText.text = "沒有清除券";
				// "#,0" groups thousands, so 1234 shows as 1,234. A zero count shows as 0, wrapped
				// in a color tag using textColor.
				itemCountNumValueText.text = "<color=" + textColor + ">" + itemCountValueNum.ToString("#,0") + "</color>";
			}
			else
			{
				questConfirmText.text = "要使用清除券進行遊戲嗎？";
				itemCountNumValueText.text = itemCountValueNum.ToString("#,0");
			}

			okButton.SetActive(itemCountValueNum > 0);
		}
	}
}
