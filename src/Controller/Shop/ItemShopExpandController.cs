/*
 * Drives the item-shop screen where the player buys more card capacity for four card categories:
 * weapon, protector, art and other. Initialize stores the InitialData, which holds the server's
 * expansion info, the user model and the owned cards. Start then counts the owned cards per
 * category and fills one extension part of the view per category. A button first opens either a
 * confirmation popup or a message saying no further expansion is possible. After confirmation,
 * ExpandMaxCardNum sends the request, and on success the user's record is replaced and the four
 * parts are redrawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Alice.Model.Mst;
using Alice.Net.Http.Shop;
using Alice.View.Card;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Shop;
using RenvaNix.Core.Common;
using RenvaNix.Util;
using System.Linq;
namespace Alice.Controller.Shop
{
	public class ItemShopExpandController : Alice.Controller.Common.BaseController, global::UnityEngine.EventSystems.IEventSystemHandler, Alice.EventHandler.Shop.IItemShopExtensionEventHandler, Alice.Controller.Common.ITransitionInitialize
	{
		/// <summary>
		/// Payload passed through Initialize; Start and every handler read its three fields.
		/// </summary>
		public class InitialData : Alice.Controller.Common.BaseController.BaseInitialData
		{
			public Alice.Net.Http.Shop.ExpandMaxCardInfoRes expandMaxCardInfo;

			public Alice.Model.User.UserModel userModel;

			public System.Collections.Generic.IEnumerable<Alice.Model.Card.CardModel> cardModelList;
		}

		/// <summary>
		/// Per-category counts, computed once from the owned cards in Start and reused by each
		/// SetCountView call.
		/// </summary>
		public struct CardCountContainer
		{
			private int weaponCardNum;

			private int protectorCardNum;

			private int nightmareCardNum;

			private int otherCardNum;

			public int WeaponCardNum
			{
				get
				{
					return this.weaponCardNum;
				}
			}

			public int ProtectorCardNum
			{
				get
				{
					return this.protectorCardNum;
				}
			}

			public int NightmareCardNum
			{
				get
				{
					return this.nightmareCardNum;
				}
			}

			public int OtherCardNum
			{
				get
				{
					return this.otherCardNum;
				}
			}

			public CardCountContainer(System.Collections.Generic.IEnumerable<Alice.Model.Card.CardModel> cardModelList)
			{
				// A null or empty list yields all four counts as zero rather than failing in the
				// LINQ calls below.
				if (CollectionUtil.IsNullOrEmpty(cardModelList))
				{
					this.weaponCardNum = 0;
					this.protectorCardNum = 0;
					this.nightmareCardNum = 0;
					this.otherCardNum = 0;
					return;
				}
				// Each count enumerates the list separately, so the list is walked four times.
				this.weaponCardNum = System.Linq.Enumerable.Count<Alice.Model.Card.CardModel>(System.Linq.Enumerable.Where<Alice.Model.Card.CardModel>(cardModelList, (Alice.Model.Card.CardModel x) => x.CardType == Alice.Model.Card.CardType.Weapon));
				this.protectorCardNum = System.Linq.Enumerable.Count<Alice.Model.Card.CardModel>(System.Linq.Enumerable.Where<Alice.Model.Card.CardModel>(cardModelList, (Alice.Model.Card.CardModel x) => x.CardType == Alice.Model.Card.CardType.Protector));
				this.nightmareCardNum = System.Linq.Enumerable.Count<Alice.Model.Card.CardModel>(System.Linq.Enumerable.Where<Alice.Model.Card.CardModel>(cardModelList, (Alice.Model.Card.CardModel x) => x.CardType == Alice.Model.Card.CardType.Art));
				// Counts every card whose numeric CardType is above 3, compared by value rather
				// than by name.
				this.otherCardNum = System.Linq.Enumerable.Count<Alice.Model.Card.CardModel>(System.Linq.Enumerable.Where<Alice.Model.Card.CardModel>(cardModelList, (Alice.Model.Card.CardModel x) => (int)x.CardType > 3));
			}
		}

		[UnityEngine.SerializeField]
		private Alice.View.Shop.ItemShopExtensionView ItemShopExtensionView;

		private const string itemShopTopPopupName = "ItemShopTopExtensionPopup";

		private const string commonOKPopupName = "CommonOKPopup";

		private const string noExpansionStr = "無法再繼續擴張。";

		private Alice.Controller.Shop.ItemShopExpandController.InitialData initData;

		private Alice.Controller.Shop.ItemShopExpandController.CardCountContainer cardCountContainer;

		/// <summary>
		/// Returns false, and Start calls StartTransitionInAnimation itself once the view has been
		/// filled.
		/// </summary>
		protected override bool IsAutoTransition
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// If data is not an InitialData, initData stays null, and Start then fails when it reads
		/// initData's fields, so the caller must pass this class's InitialData before Start runs.
		/// </summary>
		public override void Initialize(Alice.Controller.Common.BaseController.BaseInitialData data)
		{
			this.initData = (data as Alice.Controller.Shop.ItemShopExpandController.InitialData);
			if (this.initData == null)
			{
				return;
			}
		}

		private void Start()
		{
			// Shows the transition mask before the view is filled, so input is blocked during
			// setup.
			RenvaNix.Core.Common.SingletonMonoBehaviour<Alice.View.Common.EventMaskCanvas>.Instance.Show(Alice.View.Common.MaskType.Transition, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			this.cardCountContainer = new Alice.Controller.Shop.ItemShopExpandController.CardCountContainer(this.initData.cardModelList);
			this.SetCountView(this.initData.expandMaxCardInfo, this.initData.userModel);
			base.StartTransitionInAnimation();
		}

		/// <summary>
		/// Every category gets the same expansion amount and price from the server info, while the
		/// current count and capacity differ per category. For example, 40 weapons with maxCard 50
		/// shows 40 of 50.
		/// </summary>
		private void SetCountView(Alice.Net.Http.Shop.ExpandMaxCardInfoRes expandMaxCardInfo, Alice.Model.User.UserModel userModel)
		{
			this.ItemShopExtensionView.WeaponExtensionParts.SetUI(this.cardCountContainer.WeaponCardNum, userModel.userDataRecord.maxCard, expandMaxCardInfo.expandMaxCardInfo.expandMaxCardNum, expandMaxCardInfo.expandMaxCardInfo.expandMaxCardPrice, this.GetExtensionText(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.WeaponExtension));
			this.ItemShopExtensionView.ArmorExtensionParts.SetUI(this.cardCountContainer.ProtectorCardNum, userModel.userDataRecord.maxProtector, expandMaxCardInfo.expandMaxCardInfo.expandMaxCardNum, expandMaxCardInfo.expandMaxCardInfo.expandMaxCardPrice, this.GetExtensionText(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ProtectorExtension));
			this.ItemShopExtensionView.ArtExtensionParts.SetUI(this.cardCountContainer.NightmareCardNum, userModel.userDataRecord.maxNightMare, expandMaxCardInfo.expandMaxCardInfo.expandMaxCardNum, expandMaxCardInfo.expandMaxCardInfo.expandMaxCardPrice, this.GetExtensionText(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ArtExtension));
			this.ItemShopExtensionView.OtherExtensionParts.SetUI(this.cardCountContainer.OtherCardNum, userModel.userDataRecord.maxOtherCard, expandMaxCardInfo.expandMaxCardInfo.expandMaxCardNum, expandMaxCardInfo.expandMaxCardInfo.expandMaxCardPrice, this.GetExtensionText(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.OtherExtension));
		}

		/// <summary>
		/// Supplies the category label shown on each extension part. An unknown type is logged and
		/// yields an empty label.
		/// </summary>
		private string GetExtensionText(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType type)
		{
			switch (type)
			{
			case Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.WeaponExtension:
				return "武器";
			case Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ProtectorExtension:
				return "防具";
			case Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ArtExtension:
				return "夢魘";
			case Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.OtherExtension:
				return "其他";
			default:
				global::UnityEngine.Debug.Log("不明の拡張：" + type);
				return string.Empty;
			}
		}

		/// <summary>
		/// Routes a category button either to the "cannot expand" OK popup or to the purchase
		/// confirmation popup.
		/// </summary>
		public void OnShowItemShopTopExtentionPopup(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType type)
		{
			int extentionPrice = this.initData.expandMaxCardInfo.expandMaxCardInfo.expandMaxCardPrice;
			int extentionCount = this.initData.expandMaxCardInfo.expandMaxCardInfo.expandMaxCardNum;
			int coin = this.initData.userModel.Coin;
			int maxCardCount = this.GetMaxCardNum(type);
			// The limit applies to the capacity itself. For example, with maxCard 300 and
			// maxCardNumLimit 300, 300 >= 300, so only the OK popup appears and no purchase popup
			// opens.
			if (maxCardCount >= this.initData.expandMaxCardInfo.expandMaxCardInfo.maxCardNumLimit)
			{
				Alice.View.Common.Popup.GeneralPopupView.InitData commonPopupInitData = new Alice.View.Common.Popup.GeneralPopupView.InitData("無法再繼續擴張。", null, null);
				base.OnShowPopup<Alice.View.Common.Popup.GeneralPopupView.InitData>("CommonOKPopup", commonPopupInitData, null);
				return;
			}
			// The popup receives the price, the amount added per purchase, the user's coins and
			// the current capacity for its display.
			Alice.View.Shop.ItemShopTopExtensionPopupView.InitialData popupInitData = new Alice.View.Shop.ItemShopTopExtensionPopupView.InitialData(type, extentionPrice, extentionCount, coin, maxCardCount);
			base.OnShowPopup<Alice.View.Shop.ItemShopTopExtensionPopupView.InitialData>("ItemShopTopExtensionPopup", popupInitData, null);
		}

		public void OnItemShopTopExtentionButtonClick(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType type, System.Action callback)
		{
			// The scene mask blocks input while the request is in flight; on success the callback
			// hides it, on a response with success false this method hides it.
			RenvaNix.Core.Common.SingletonMonoBehaviour<Alice.View.Common.EventMaskCanvas>.Instance.Show(Alice.View.Common.MaskType.Scene, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			// The button type's integer value is sent as the expansion kind, so the enum values
			// must match what the server expects.
			Alice.Net.Http.Shop.ItemShopApi.ExpandMaxCardNum((int)type, delegate(Alice.Net.Http.Shop.ExpandMaxCardNumRes ExpandMaxCardNumRes)
			{
				if (ExpandMaxCardNumRes.success)
				{
					// The server's returned record replaces the local one, so all four capacities
					// on screen come from the response. Card counts are not recomputed because
					// expansion changes only capacities.
					this.initData.userModel.userDataRecord = ExpandMaxCardNumRes.userData;
					this.SetCountView(this.initData.expandMaxCardInfo, this.initData.userModel);
					// The callback runs only on success; it shows the completed message.
					callback();
					return;
				}
				global::UnityEngine.Debug.LogError(string.Concat(new object[]
				{
					"拡張 type ",
					(int)type,
					" 失敗"
				}));
				// A failed response gets only this log and the mask removal, with no popup to the
				// user.
				RenvaNix.Core.Common.SingletonMonoBehaviour<Alice.View.Common.EventMaskCanvas>.Instance.Hide(Alice.View.Common.MaskType.Scene);
			}, delegate(System.Collections.Generic.IEnumerable<Aries.Http.TelvonexResError> errorList)
			{
				// Transport or API errors are handed to the base controller's error popup instead
				// of the success branch.
				this.OnShowErrorPopup(errorList);
			});
		}

		/// <summary>
		/// Reads the current capacity for the chosen category from the user record. An unknown type
		/// returns 0, which stays below any positive limit, so the purchase popup would still open.
		/// </summary>
		private int GetMaxCardNum(Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType type)
		{
			switch (type)
			{
			case Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.WeaponExtension:
				return this.initData.userModel.userDataRecord.maxCard;
			case Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ProtectorExtension:
				return this.initData.userModel.userDataRecord.maxProtector;
			case Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.ArtExtension:
				return this.initData.userModel.userDataRecord.maxNightMare;
			case Alice.Controller.Shop.ItemShopTopController.ItemShopTopButtonType.OtherExtension:
				return this.initData.userModel.userDataRecord.maxOtherCard;
			default:
				global::UnityEngine.Debug.Log("不明の拡張：" + type);
				return 0;
			}
		}
	}
}
