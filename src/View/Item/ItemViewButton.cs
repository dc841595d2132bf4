/*
 * Click-only variant of the item icon view. It stores an ItemMstModel from InitializeObjectView
 * and loads its sprite once, on the first enable that has a model. Clicks go to
 * IItemPartsClickEventHandler as the master id. Both generic arguments of BaseButton are the click
 * handler type, and press handling is not overridden here.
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
    public class ItemViewButton : BaseButton<IItemPartsClickEventHandler, IItemPartsClickEventHandler>, IObjectCommonView
    {
        //  アイテムモデル
        private ItemMstModel itemModel = null;

        //  UpdateSpriteのコルーチンの起動フラグ
        private bool hasStartedCoroutine = false;

        //  ゲーム中画像
        [SerializeField]
        private Image itemImage;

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
            // Asynchronous load; the callback returns early if the image was destroyed before the
            // sprite arrived, otherwise it activates the image and assigns the sprite.
            AriesCoroutine.Process(ItemAssetLoader.Instance.LoadItemSprite(itemMstModel, res =>
            {
                if (this.itemImage == null)
                {
                    return;
                }

                this.itemImage.gameObject.SetActive(true);
                this.itemImage.sprite = res;
            }), null);
        }

        /// <summary>
        /// Viewを初期化
        /// </summary>
        public void InitializeObjectView<T>(T itemModel)
        {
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
                // The flag is set first, so toggling the view off and on never starts another
                // load.
                hasStartedCoroutine = true;
                SetItemImage(itemModel);
            }
        }

        /// <summary>
        /// Click時処理
        /// </summary>
        public override void ExecuteClick(IItemPartsClickEventHandler controller)
        {
            controller.OnClickItem(this.itemModel.ItemMstId);
        }
    }
}
