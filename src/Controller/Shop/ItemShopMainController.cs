/*
 * Runs the coin-paid item shop screen. On start it reads master data from repositories, keeps only
 * the coin-paid shop entries, filters them to valid, still-buyable ones and adds one list part per
 * entry, loading each icon before moving to the next. A special-sale entry replaces the normal
 * entry it points to. A purchase goes through the shop API behind a scene mask; on success the
 * user model and purchase counts are refreshed, the list is rebuilt and a confirmation popup
 * appears. Start depends on Initialize having received this controller's InitialData; without it
 * the scene goes back to the shop top.
 */
namespace Alice.Controller.Shop
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Alice.Config;
	using Alice.Controller.Common;
	using Alice.EventHandler.Shop;
	using Alice.Model.Card;
	using Alice.Model.Item;
	using Alice.Model.Mst;
	using Alice.Model.Shop;
	using Alice.Model.User;
	using Alice.Net.Http.Shop;
	using Alice.View.Common;
	using Alice.View.Common.Popup;
	using Alice.View.Shop;
	using Aries.Common;
	using UnityEngine;
	using RenvaNix.Core.Common;
	using RenvaNix.Util;

	public class ItemShopMainController : BaseController, IItemShopMainEventHandler
	{
		/// <summary>
		/// Start copies userModel and itemShopCountDataModelList from here into the controller's
		/// own fields.
		/// </summary>
		public class InitialData : BaseController.BaseInitialData
		{
			public Model.User.UserModel          userModel;
			public ItemShopTopController.ItemShopTopButtonType type;
			public IEnumerable<ItemShopCountDataModel>           itemShopCountDataModelList;
		}

		const string itemShopMainBuyPopupName = "ItemShopMainBuyPopup";
		const string commonOKPopupName        = "CommonOKPopup";
		const string buyCrystalPopupName      = "CrystalBuyPopup";

		/// <summary>
		/// The {0} placeholder is filled with the bought item's name when the purchase confirmation
		/// popup is built.
		/// </summary>
		const string buyConfirmationStr = "已購買{0}。\n將道具送至禮物箱了。";

		public const int MinimumBonusCountToShow = 2;

		ItemShopMainController.InitialData initialData;

		[SerializeField] ItemShopListView itemShopListView;

		UserModel                          userModel;
		IEnumerable<ItemShopCountDataModel> itemShopCountDataModelList;
		IEnumerable<ItemShopMstModel>       itemShopMstModelList;
		IEnumerable<ItemShopDetailMstModel> itemShopDetailMstModelList;
		IEnumerable<CardMstModel>           cardMstModelList;
		IEnumerable<ItemMstModel>           itemMstModelList;

		/// <summary>
		/// Start plays the transition-in animation itself, and only after every list part has been
		/// added and its icon loaded.
		/// </summary>
		protected override bool IsAutoTransition
		{
			get { return false; }
		}

		public override void Initialize(BaseInitialData data)
		{
			// The as-cast gives null for any other data type, and Start treats null by going back
			// to the shop top.
			this.initialData = data as ItemShopMainController.InitialData;

			if (this.initialData == null)
			{
				return;
			}
		}

		IEnumerator Start()
		{
			EventMaskCanvas.Instance.Show(MaskType.Transition, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			if (this.initialData == null)
			{
				OnTransitionSceneStart(AppDefine.SceneType.ItemShopTop, true);
				yield break;
			}
			bool initFinish = false;
			// GetMasters must run first, because the next lines filter the full master list and
			// then overwrite that same field with the coin-only result. From then on every lookup,
			// including the buy popup's, sees only coin entries.
			this.GetMasters();
			this.itemShopCountDataModelList = this.initialData.itemShopCountDataModelList;
			this.userModel                  = this.initialData.userModel;

			this.itemShopMstModelList = this.GetItemShopMstModelList(ItemShopMstModel.PaymentType.Coin);
			StartCoroutine(
				this.SetItemShopScrollView(
					() =>
					{
						initFinish = true;
					}));
			// The end-of-frame wait after the list is built lets the new parts render before the
			// transition-in animation starts.
			yield return new WaitUntil(() => initFinish);
			yield return new WaitForEndOfFrame();
			this.StartTransitionInAnimation();
		}

		List<ItemShopMstModel> GetItemShopMstModelList(ItemShopMstModel.PaymentType paymentType)
		{
			var itemShopMstModel =
				this.itemShopMstModelList.Where(item => item.itemShopMstRecord.paymentType == paymentType).ToList();

			return itemShopMstModel;
		}

		/// <summary>
		/// Walks backwards so that removing an entry does not shift the entries still to be
		/// checked. It changes the list it is given in place and returns that same list. When there
		/// are no count records, or no record matches an entry's id, CanBuy receives null.
		/// </summary>
		List<ItemShopMstModel> CheckIfCanBuy(List<ItemShopMstModel> itemShopMstModel)
		{
			for (int i = itemShopMstModel.Count - 1; i >= 0; i--)
			{
				var itemShopCountDataModel =
					this.itemShopCountDataModelList.IsNullOrEmpty()
						? null
						: this.itemShopCountDataModelList.Where(
							item => item.itemShopCountDataRecord.itemShopMstId ==
							        itemShopMstModel[i].itemShopMstRecord.itemShopMstId);

				var itemShopCountDataModel1st =
					!itemShopCountDataModel.IsNullOrEmpty() ? itemShopCountDataModel.FirstOrDefault() : null;

				if (!itemShopMstModel[i].CanBuy(itemShopCountDataModel1st))
				{
					itemShopMstModel.Remove(itemShopMstModel[i]);
				}
			}

			return itemShopMstModel;
		}

		/// <summary>
		/// Specials come first and normals are appended after them. Example: a buyable special
		/// whose normalItemShopMstId is 10 hides the normal entry with id 10. If that special fails
		/// CanBuy, it is removed before the comparison, so normal entry 10 is shown instead.
		/// </summary>
		IEnumerable<ItemShopMstModel> GetValidAndUniqueItem()
		{
			var itemShopMstModel = this.itemShopMstModelList.Where(
				item => item.itemShopMstRecord.saleType == ItemShopMstModel.SaleType.Special && item.IsValid())
			                           .ToList();
			itemShopMstModel = this.CheckIfCanBuy(itemShopMstModel);

			var normalItemShopMstMode = this.itemShopMstModelList.Where(
				                                item => item.itemShopMstRecord.saleType ==
				                                        ItemShopMstModel.SaleType.Normal && item.IsValid())
			                                .ToList();

			normalItemShopMstMode = this.CheckIfCanBuy(normalItemShopMstMode);

			foreach (var normalItemShopMstModel in normalItemShopMstMode)
			{
				var sameValueObject = itemShopMstModel
					.Where(item => item.itemShopMstRecord.normalItemShopMstId ==
					               normalItemShopMstModel.itemShopMstRecord.itemShopMstId).FirstOrDefault();
				if (object.ReferenceEquals(null, sameValueObject))
				{
					itemShopMstModel.Add(normalItemShopMstModel);
				}
			}
			
			return itemShopMstModel;
		}

		/// <summary>
		/// For each entry it gathers all detail rows and the first matching count record, which may
		/// be null. It passes these to the list view with the user's current coin. It then waits
		/// for that entry's sprite before starting the next one, so icons load one at a time. The
		/// callback runs only after the last entry.
		/// </summary>
		IEnumerator SetItemShopScrollView(Action callback)
		{
			foreach (var item in this.GetValidAndUniqueItem())
			{
				var itemShopDetailMstModel = this.itemShopDetailMstModelList.Where(
					                                 detailItem => detailItem.itemShopDetailMstRecord.itemShopMstId ==
					                                               item.itemShopMstRecord.itemShopMstId)
				                                 .ToList();

				var itemShopCountDataModel = this.itemShopCountDataModelList.Where(
					                                 countItem => countItem.itemShopCountDataRecord.itemShopMstId ==
					                                              item.itemShopMstRecord.itemShopMstId)
				                                 .FirstOrDefault();

				var itemShopPartView = this.itemShopListView.AddItemShopPartView(
					item,
					itemShopDetailMstModel,
					itemShopCountDataModel,
					this.cardMstModelList,
					this.itemMstModelList,
					this.userModel.Coin);

				yield return this.StartCoroutine(
					 Alice.AssetBundle.Item.ItemAssetLoader.Instance.LoadItemSprite(
						item.itemShopMstRecord.resourceName,
						item.itemShopMstRecord.assetBundleName,
						sprite =>
						{
							itemShopPartView.ItemShopIconImageSprite = sprite;
						}) );
			}

			callback.Invoke();
		}

		void GetMasters()
		{
			this.itemMstModelList    = ItemMstModelRepository.Instance.GetItemMstModelList();
			this.cardMstModelList    = CardMstModelRepository.Instance.GetAll();
			this.itemShopMstModelList = ItemShopMstModelRepository.Instance.GetItemShopMstModelList();
			this.itemShopDetailMstModelList = ItemShopDetailMstModelRepository.Instance.GetAll();

			this.CheckMasterInfo(this.itemShopMstModelList);
			this.CheckMasterInfo(this.itemShopDetailMstModelList);
			this.CheckMasterInfo(this.itemMstModelList);
			this.CheckMasterInfo(this.cardMstModelList);
		}

		public void OnShowItemShopMainBuyPopup(Sprite itemIconImageSprite, int itemShopMstId, string limitCountStr)
		{
			// Looks up the entry among the coin-only list left by Start, using the id passed in by
			// the view.
			var itemShopMstModel = this.itemShopMstModelList.Where(item => item.itemShopMstRecord.itemShopMstId == itemShopMstId).FirstOrDefault();
			var detailModelList = this.itemShopDetailMstModelList.Where(
				                          item => item.itemShopDetailMstRecord.itemShopMstId ==
				                                  itemShopMstModel.itemShopMstRecord.itemShopMstId);
			var itemShopCountDataModel = this.itemShopCountDataModelList.Where(
				                                 item => item.itemShopCountDataRecord.itemShopMstId ==
				                                         itemShopMstModel.itemShopMstRecord.itemShopMstId)
			                                 .FirstOrDefault();

			var initialData =
				new ItemShopMainBuyPopupView.InitialData(
					itemIconImageSprite,
					itemShopMstModel,
					this.userModel.Coin,
					detailModelList,
					itemShopCountDataModel,
					this.cardMstModelList,
					this.itemMstModelList,
					limitCountStr);

			this.OnShowPopup<ItemShopMainBuyPopupView.InitialData>(
				ItemShopMainController.itemShopMainBuyPopupName,
				initialData);
		}

		public void OnShowCrystalBuyPopup()
		{
			this.OnShowPopup(buyCrystalPopupName);
		}

		/// <summary>
		/// Success path order: rebuild the user model from the response, update crystal and gold,
		/// fetch fresh purchase counts, clear and rebuild the list, then close the buy popup, show
		/// the confirmation and lift the scene mask. Request errors go to OnShowErrorPopup. When
		/// the response arrives with success false, none of these steps run.
		/// </summary>
		public void OnShowItemShopMainBuyConfirmationPopup(ItemShopMainBuyPopupView popupView)
		{
			EventMaskCanvas.Instance.Show(MaskType.Scene, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			ItemShopApi.BuyItem(
				popupView.ItemShopMstId,
				popupView.CurrentInputNumber,
				(shopBuyItemRes) =>
				{
					if (shopBuyItemRes.success)
					{
						this.userModel = UserModelRepository.Instance.GetByRecord(shopBuyItemRes.userData);

						this.UpdateCrystalAndGold();

						StartCoroutine(
							this.RefreshItemShopCountData(
							  ()=> {
							  	// The old parts are destroyed first, so the rebuild does not add a
							  	// second copy of each row.
							  	this.itemShopListView.DestroyAll();
								  StartCoroutine(
									  this.SetItemShopScrollView(
										  () =>
										  {
											  this.OnHidePopup(popupView);
											  var initData = new GeneralPopupView.InitData(
												  string.Format(ItemShopMainController.buyConfirmationStr, popupView.ItemName));
											  this.OnShowPopup<GeneralPopupView.InitData>(
												  ItemShopMainController.commonOKPopupName,
												  initData);
											  EventMaskCanvas.Instance.Hide(MaskType.Scene);
										  }));
							  	}));
					}
				},
				this.OnShowErrorPopup);
		}

		/// <summary>
		/// Waits on a flag that only the success callback sets. The callback also swaps in the new
		/// count list, so the next CheckIfCanBuy pass works from the updated purchase limits.
		/// </summary>
		IEnumerator RefreshItemShopCountData(Action callback)
		{
			bool isItemShopCountDataFinished = false;
			base.StartCoroutine(ItemShopCountDataModelRepository.Instance.GetItemShopCountDataModelList(
			(List<ItemShopCountDataModel> itemDataRes)=>{
			  isItemShopCountDataFinished = true;
			  this.itemShopCountDataModelList = itemDataRes;
			},
			this.OnShowErrorPopup ));
			yield return new WaitUntil(() => isItemShopCountDataFinished);
			callback.Invoke();
		}
	}
}
