/*
 * Shows one item row. Setup copies the master id and owned count into fields, fills the name,
 * description and count texts, and picks one of two buttons from the master record's transition
 * scene name. It then hands its SetImage method to a caller-supplied loader, so the icon can
 * arrive later. The read-only properties return what is currently displayed or stored.
 * ItemButtonConfirm sends the stored id, count and icon Image to the item-list handler on the base
 * controller's GameObject.
 */
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Item;
using Alice.Model.Item;
using Alice.View.Common;
using Aries.Common;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SceneType = Alice.Config.AppDefine.SceneType;

namespace Alice.View.Item
{
    /// <summary>
    /// アイテム容器
    /// </summary>
    public class ItemButtonView : MonoBehaviour
    {
        [SerializeField, Header("アイテム情報")]
        private Text itemNameText;
        [SerializeField]
        private Text itemDescriptionText;
        [SerializeField]
        private Text itemCountText;
        [SerializeField]
        private Image itemIconImage;
        /// <summary>
        /// アイテム名（UIへの表示ではなく、Model格納仕様）
        /// </summary>
        public string ItemNameText
        {
            get
            {
                return this.itemNameText.text;
            }
        }
        /// <summary>
        /// アイテム説明（UIへの表示ではなく、Model格納仕様）
        /// </summary>
        public string ItemDescriptionText
        {
            get
            {
                return this.itemDescriptionText.text;
            }
        }
        /// <summary>
        /// アイテム数（UIへの表示ではなく、Model格納仕様）
        /// </summary>
        public string ItemCountText
        {
            get
            {
                return this.itemCountText.text;
            }
        }
        public Image ItemIconImage
        {
            get
            {
                return this.itemIconImage;
            }
        }
        /// <summary>
        /// Set only by Setup; stays 0 until then, as does ItemCount.
        /// </summary>
        public int ItemMstId
        {
            get
            {
                return this.itemMstId;
            }
        }
        public int ItemCount
        {
            get
            {
                return this.itemCount;
            }
        }

        [SerializeField, Header("ボタン種類")]
        private GameObject itemSelectButtonObj;
        [SerializeField]
        private GameObject itemTransitionButtonObj;
        [SerializeField]
        private Text itemSelectButton;
        [SerializeField]
        private Text itemTransitionButtonText;
        private int itemMstId;
        private int itemCount;

        /// <summary>
        /// The loader receives this view's SetImage, so the caller decides when the sprite is
        /// delivered, possibly after this method returns.
        /// </summary>
        public void Setup(ItemModel itemModel, ItemMstModel itemMst, System.Action<System.Action<Sprite>> setImage)
        {
            this.itemMstId = itemMst.itemMstRecord.itemMstId;
            this.itemCount = itemModel.Count;
            this.SetItemName(itemMst.itemMstRecord.name);
            this.SetItemDescription(itemMst.itemMstRecord.description);
            this.SetItemCount(itemModel.Count);
            this.SelectButton(itemMst.itemMstRecord.transitionSceneName);
            setImage(this.SetImage);
        }
        /// <summary>
        /// Refreshes only the icon, using the same callback hand-off as Setup.
        /// </summary>
        public void SetupImage(System.Action<System.Action<Sprite>> setImage)
        {
            setImage(this.SetImage);
        }
        public void SetImage(Sprite sprite)
        {
            // Without an Image reference, a delivered sprite is ignored.
            if (this.itemIconImage != null)
            {
                this.itemIconImage.sprite = sprite;
            }
        }
        public void ItemButtonConfirm()
        {
            // ExecuteEvents calls each IItemListEventHandler component on the controller's
            // GameObject with no event data; the Image component itself is passed, not its sprite.
            ExecuteEvents.Execute<IItemListEventHandler>(BaseController.Instance.gameObject, null,
                (controller, data) => controller.OnItemButtonConfirm(this.itemMstId,this.itemCount,this.itemIconImage));
        }
        /// <summary>
        /// The text setters return this so calls can be chained.
        /// </summary>
        public ItemButtonView SetItemName(string name)
        {
            this.itemNameText.text = name;
            return this;
        }
        public ItemButtonView SetItemDescription(string description)
        {
            this.itemDescriptionText.text = description;
            return this;
        }
        public ItemButtonView SetItemCount(int count)
        {
            // Uses group separators from the current culture, e.g. 12345 becomes 12,345 where that
            // culture uses commas.
            this.itemCountText.text = count.ToString("#,0");
            return this;
        }
        public void SelectButton(string transitionSceneName)
        {
            // With no scene name, only the select button is shown.
            if (string.IsNullOrEmpty(transitionSceneName) == true)
            {
                this.itemSelectButtonObj.SetActive(true);
                this.itemTransitionButtonObj.SetActive(false);
            }
            else
            {
                // The button gets the raw name first; the catch below replaces it with Mypage when
                // the name is not a SceneType member.
                TransitionSceneButton transitionSceneButton = this.itemTransitionButtonObj.GetComponent<TransitionSceneButton>();
                transitionSceneButton.SetSceneName(transitionSceneName);
                try
                {
                    // Enum.Parse is case-sensitive and throws for names that are not members,
                    // which the catch handles; a numeric string also parses as an enum value.
                    var tmpSceneType = (SceneType)Enum.Parse(typeof(SceneType), transitionSceneName);
                    // Scene types not listed here leave both buttons' visibility and their labels
                    // as they were.
                    switch (tmpSceneType)
                    {
                        case SceneType.MedalTradeTop:
                            this.itemSelectButtonObj.SetActive(false);
                            this.itemTransitionButtonObj.SetActive(true);
                            this.itemTransitionButtonText.text = "兌換所";
                            break;
                        case SceneType.Mypage:
                            this.itemSelectButtonObj.SetActive(false);
                            this.itemTransitionButtonObj.SetActive(true);
                            this.itemTransitionButtonText.text = "我的頁面";
                            break;
                        case SceneType.QuestMenu:
                            this.itemSelectButtonObj.SetActive(false);
                            this.itemTransitionButtonObj.SetActive(true);
                            this.itemTransitionButtonText.text = "物語";
                            break;
                        case SceneType.GachaAnimation:
                            this.itemSelectButtonObj.SetActive(false);
                            this.itemTransitionButtonObj.SetActive(true);
                            this.itemTransitionButtonText.text = "轉蛋";
                            break;
                        case SceneType.Evolution:
                            this.itemSelectButtonObj.SetActive(false);
                            this.itemTransitionButtonObj.SetActive(true);
                            this.itemTransitionButtonText.text = "裝備進化";
                            break;
                        case SceneType.JobLimitBreakSelection:
                            this.itemSelectButtonObj.SetActive(false);
                            this.itemTransitionButtonObj.SetActive(true);
                            this.itemTransitionButtonText.text = "突破界限";
                            break;
                        // CleanController is the one case that keeps the select button and
                        // relabels it instead of showing the transition button.
                        case SceneType.CleanController:
                            this.itemSelectButtonObj.SetActive(true);
                            this.itemTransitionButtonObj.SetActive(false);
                            this.itemSelectButton.text = "清除";
                            break;
                        case SceneType.GuildBoxGachaTop:
                            this.itemSelectButtonObj.SetActive(false);
                            this.itemTransitionButtonObj.SetActive(true);
                            this.itemTransitionButtonText.text = "活動";
                            break;
                    }
                }
                catch(Exception e)
                {
                    // Only the target scene and the label change here; which button is visible
                    // stays as it was.
                    Debug.LogException(e);
                    transitionSceneButton.SetSceneName(SceneType.Mypage.ToString());
                    this.itemTransitionButtonText.text = "首頁";
                }
            }
        }
    }
}
