/*
 * Shows the player's held items as buttons and lets one be confirmed and used. Start loads the
 * item master list, asks the server for item data, creates one button per valid held item, and
 * waits on initFinish before the transition-in. Using an item either opens the cleaning scene for
 * CleaningOpen items or sends a use request for one item. After that request, the list is rebuilt,
 * user data is refreshed, and the confirm popup is replaced by an OK message. initFinish is shared
 * by Start and InitializeItemData and is reset on each rebuild.
 */
using Alice.Config;
using Alice.Model.Item;
using Alice.View.Item;
using Alice.View.Common;
using Aries.Common;
using System.Collections;
using System.Collections.Generic;
using System;
using Alice.Model.Mst;
using System.Linq;
using UnityEngine.UI;
using Aries.Http;
using Alice.AssetBundle.Item;
using RenvaNix.Core.Extension;
using Alice.Net.Http.Item;
using UnityEngine;
using Alice.Controller.Common;
using UnityEngine.EventSystems;
using Alice.EventHandler.Item;
using RenvaNix.Core.Common;

namespace Alice.Controller.Item
{
    public class ItemListController : BaseController, IItemListEventHandler
    {
        /// <summary>
        /// The quantity consumed by each use request.
        /// </summary>
        private const int ItemUseNum = 1;

        [SerializeField]
        private GameObject itemList;
        [SerializeField]
        private GameObject itemButtonPrefab;
        [SerializeField]
        private GameObject itemScrollViewObj;
        [SerializeField]
        private GameObject noDataTextObj;

        private List<ItemMstModel> itemMstList = new List<ItemMstModel>();
        protected IEnumerable<ItemModel> itemModelItr;
        /// <summary>
        /// Set only by InitializeItemData's callbacks; Start polls it before animating in.
        /// </summary>
        private bool initFinish = false;

        protected override bool IsAutoTransition { get { return false; } }

        IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            GetItemMstList();

            InitializeItemData();

            // Released when every button has reported back, or at once when nothing is held.
            yield return new WaitUntil(delegate { return initFinish; });

            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        public void OnItemButtonConfirm(int itemMstId, int itemCount, Image itemIconImage)
        {
            // FirstOrDefault yields null when no master record has this id.
            ItemMstModel itemMst = itemMstList.FirstOrDefault(x => x.itemMstRecord.itemMstId == itemMstId);
            var data = new ItemConfirmPopupView.ItemConfirmPopupData(itemMst, itemCount, itemIconImage.sprite);
            OnShowPopup("ItemConfirmPopup", data, null);
        }

        public void OnItemButtonUse(int itemMstId, PopupView confirmPopupView)
        {
            // The Scene mask blocks input during the request. It is hidden before the cleaning
            // transition, or after the OK popup is shown on success.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            ItemMstModel itemMst = itemMstList.FirstOrDefault(x => x.itemMstRecord.itemMstId == itemMstId);

            if (itemMst.Type == ItemType.CleaningOpen)
            {
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                OnTransitionSceneStart(AppDefine.SceneType.CleanController, true);
            }
            else
            {
                // The success callback runs in this order: clear the old buttons, rebuild from the
                // server (which resets initFinish), refresh user data, then swap the popups.
                ItemApi.UseItemData(itemMstId, ItemUseNum,
                    (UseItemDataRes res) =>
                    {
                        ResetItems();
                        InitializeItemData();
                        UpdateUserData();

                        this.OnHidePopup(confirmPopupView, () =>
                        {
                            var data = new Alice.View.Common.Popup.GeneralPopupView.InitData(itemMst.itemMstRecord.name + "被使用了。", null);
                            OnShowPopup(CommonOKPopupName, data);
                            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                        });
                    },
                    OnShowErrorPopup
                );
            }
        }

        /// <summary>
        /// アイテムマスタリスト取得
        /// </summary>
        private void GetItemMstList()
        {
            itemMstList = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();
            // A null or empty master list starts a transition to the Login scene.
            if (itemMstList == null
                || itemMstList.Count == 0)
            {
                OnTransitionSceneStart("Login", true);
                return;
            }
        }

        /// <summary>
        /// アイテムデータ初期化
        /// </summary>
        private void InitializeItemData()
        {
            initFinish = false;
            ItemApi.GetItemDataList((ItemDataListRes res) =>
            {
                // Where is deferred, so each later Count() re-filters the held items with IsValid.
                itemModelItr = AriesSingleton<ItemModelRepository>.Instance.GetHoldAll().Where(x => x.IsValid());
                if (itemModelItr.Count() > 0)
                {
                    var initFinishCount = 0;
                    // Each button reports through a shared counter. With 3 valid items, the third
                    // callback makes the count 3, which is at least 3, so initFinish becomes true.
                    StartCoroutine(itemModelItr.ForEach(x =>
                    {
                        StartCoroutine(SetItemData(x, () =>
                        {
                            initFinishCount++;
                            if (initFinishCount >= itemModelItr.Count())
                                initFinish = true;
                        }));
                        return null;
                    }));

                    itemScrollViewObj.SetActive(true);
                    noDataTextObj.SetActive(false);
                }
                else
                {
                    itemScrollViewObj.SetActive(false);
                    noDataTextObj.SetActive(true);
                    // Set directly here, otherwise Start would wait forever when no valid item is
                    // held.
                    initFinish = true;
                }
            },
                OnShowErrorPopup
            );
        }

        /// <summary>
        /// アイテムデータセット
        /// </summary>
        private IEnumerator SetItemData(ItemModel itemData, Action callback)
        {
            var itemButton = Instantiate(itemButtonPrefab);
            itemButton.transform.SetParent(itemList.transform, false);
            var itemButtonView = itemButton.GetComponent<ItemButtonView>();

            var itemMst = itemMstList.FirstOrDefault(x => x.itemMstRecord.itemMstId == itemData.ItemMstId);

            // The sprite is not loaded here. Setup receives a loader action and decides when to
            // pass its sprite setter.
            itemButtonView.Setup(itemData, itemMst,
                (Action<Sprite> act) =>
                {
                    // The loader coroutine runs on this controller and calls the setter with the
                    // loaded sprite.
                    StartCoroutine(AriesSingleton<ItemAssetLoader>.Instance.LoadItemSprite(itemMst, act));
                }
            );

            // The callback runs before the first yield, so each item is counted as soon as
            // StartCoroutine begins it.
            callback();
            yield break;
        }

        // 子供をすべて削除
        private void ResetItems()
        {
            foreach (Transform n in itemList.transform)
            {
                // Destroy takes effect at the end of the frame. New buttons are added only after
                // the item list response arrives.
                Destroy(n.gameObject);
            }
        }

        private void UpdateUserData()
        {
            Alice.Net.Http.User.UserApi.GetUserData(
                (res) =>
                {
                    // Crystal and gold are updated only after the user data request succeeds.
                    UpdateCrystalAndGold();
                },
                OnShowErrorPopup
            );
        }
    }
}
