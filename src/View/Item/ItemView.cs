/*
 * Shows one item icon with an optional count label and forwards clicks and presses to their
 * controllers as the item's master id. InitializeObjectView stores the model. The first OnEnable
 * that finds a model then starts an asynchronous sprite load through ItemAssetLoader, and
 * hasStartedCoroutine limits each instance to one load. SetSize and SetData only change layout and
 * the label, and neither reads the model.
 */
using Alice.AssetBundle.Item;
using Alice.EventHandler.Item;
using Alice.Model.Item;
using Alice.View.Common;
using Aries.Coroutines;
using UnityEngine;
using UnityEngine.UI;
namespace Alice.View.Item
{
    /// <summary>
    /// アイテム表示ビュー
    /// </summary>
    public class ItemView : BaseButton<IItemPartsClickEventHandler, IItemPartsPressEventHandler>, IObjectCommonView
    {
        /// <summary>
        /// Count label format that SetData fills, e.g. a count of 1234 becomes "x1,234".
        /// </summary>
        private const string objectCountStr = "x{0}";

        //  アイテムモデル
        private ItemMstModel itemModel = null;

        //  UpdateSpriteのコルーチンの起動フラグ
        private bool hasStartedCoroutine = false;

        //  ゲーム中画像
        [SerializeField]
        private Image itemImage;

        [SerializeField]
        private RectTransform iconBackgroundImageRect;

        [SerializeField]
        private RectTransform iconBackgroundFrameImageRect;

        private Vector2 itemSize = new Vector2(100.0f, 100.0f);

        [SerializeField]
        private RectTransform dummyImageRect;

        //  アイテム数
        [SerializeField]
        private Text objectCount;

        /// <summary>
        /// 画像が設定されているSpriteを返す
        /// </summary>
        public Sprite GetImageSprite()
        {
            return this.itemImage.sprite;
        }

        /// <summary>
        /// アイテム画像の取得
        /// </summary>
        /// <param name="itemMstModel"></param>
        public void SetItemImage(ItemMstModel itemMstModel)
        {
            // The load is asynchronous and its callback can run after this view is destroyed,
            // which is why it checks itemImage first (Unity's null comparison is also true for
            // destroyed objects).
            AriesCoroutine.Process(ItemAssetLoader.Instance.LoadItemSprite(itemMstModel, res =>
            {
                if (this.itemImage == null)
                {
                    return;
                }

                // The image object is activated only once a sprite has arrived.
                this.itemImage.gameObject.SetActive(true);
                this.itemImage.sprite = res;
            }), null);
        }

        /// <summary>
        /// Sizeの設定
        /// </summary>
        public void SetSize(int size)
        {
            // Stored even when the rects below are missing, so itemSize always holds the last
            // requested size.
            this.itemSize = new Vector2(size, size);

            // Resizing happens only when both background rects are assigned; e.g. SetSize(80)
            // makes each rect, the item image and the optional dummy rect 80x80.
            if (this.iconBackgroundImageRect != null && this.iconBackgroundFrameImageRect != null)
            {
                this.iconBackgroundImageRect.sizeDelta = itemSize;
                this.iconBackgroundFrameImageRect.sizeDelta = itemSize;
                this.itemImage.GetComponent<RectTransform>().sizeDelta = itemSize;
                if (this.dummyImageRect != null)
                {
                    this.dummyImageRect.sizeDelta = itemSize;
                }
                // Only a size of exactly 126 resets the count label scale to 1; other sizes leave
                // its scale as it was.
                if (size == 126)
                {
                    this.objectCount.transform.localScale = new Vector3(1, 1, 1);
                }
            }
        }

        /// <summary>
        /// データ取得
        /// </summary>
        public void SetData(int count)
        {
            if (this.objectCount != null)
            {
                // "#,0" inserts group separators and drops decimals.
                this.objectCount.text = string.Format(objectCountStr, count.ToString("#,0"));
                // The label shows only for counts above one, so 1, 0 or a negative count stays
                // hidden.
                this.objectCount.gameObject.SetActive(count > 1);
            }
        }

        /// <summary>
        /// Viewを初期化
        /// </summary>
        public void InitializeObjectView<T>(T itemModel)
        {
            // A model of any other type becomes null here, and OnEnable then skips the sprite
            // load.
            this.itemModel = itemModel as ItemMstModel;
        }

        /// <summary>
        /// Viewアクティブ時
        /// </summary>
        private void OnEnable()
        {
            //  Sprite取得
            if (!hasStartedCoroutine && itemModel != null)
            {
                // Set before loading so re-enabling never starts a second load; a model stored
                // after the first enable is loaded on the next enable.
                hasStartedCoroutine = true;
                SetItemImage(itemModel);
            }
        }

        /// <summary>
        /// Click時処理
        /// </summary>
        public override void ExecuteClick(IItemPartsClickEventHandler controller)
        {
            // Uses the model from InitializeObjectView; the controller receives only its master
            // id.
            controller.OnClickItem(this.itemModel.ItemMstId);
        }

        /// <summary>
        /// Press時処理
        /// </summary>
        public override void ExecutePress(IItemPartsPressEventHandler controller)
        {
            controller.OnPressItem(this.itemModel.ItemMstId);
        }
    }
}
