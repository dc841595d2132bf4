/*
 * Shows the limit-break item on the confirmation screen. Init writes the item's name, description
 * and count through SetJobItemDetailView and starts loading its sprite from the item master
 * record. The three texts are checked as a group, so one bad value leaves all of them unchanged
 * while the image still loads.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using System;
using System.Linq;
using Alice.Model.Item;
using Aries.Common;
using Alice.Model.Mst;
using Alice.AssetBundle.Item;

namespace Alice.View.Job
{
    /// <summary>
    /// ジョブアイテム確認画面表示
    /// </summary>
    public class JobItemDetailView : MonoBehaviour
    {
        /// <summary>
        /// 必要アイテム画像
        /// </summary>
        [SerializeField]
        private Image ItemImage;

        /// <summary>
        /// アイテム名txt
        /// </summary>
        [SerializeField]
        private Text itemNameValueText;

        /// <summary>
        /// アイテム説明txt
        /// </summary>
        [SerializeField]
        private Text itemDetailValueText;

        /// <summary>
        /// 必要アイテム数txt
        /// </summary>
        [SerializeField]
        private Text itemCountValueText;

        /// <summary>
        ///ジョブアイテム確認画面：初期化
        /// </summary>
        /// <param name="itemModelLimitBreak">所持アイテム情報</param>
        public void Init(ItemModel itemModelLimitBreak, ItemMstModel itemMstModel)
        {
            // Text comes from the owned item model, while the sprite is looked up through the
            // separate master model.
            SetJobItemDetailView(itemModelLimitBreak.Name, itemModelLimitBreak.Description, itemModelLimitBreak.Count);

            // The sprite is assigned in the loader callback when loading ends, which can be after
            // Init has returned.
            StartCoroutine(AriesSingleton<ItemAssetLoader>.Instance.LoadItemSprite(itemMstModel, res =>
            {
                /// <summary>
                /// アイテム画像処理
                /// </summary>
                ItemImage.sprite = res;
            }));
        }

        /// <summary>
        ///ジョブアイテム確認画面
        /// </summary>
        /// <param name="itemNameValueString">アイテム名(String)</param>
        /// <param name="itemDetailValueString">アイテム説明(String)</param>
        /// <param name="itemCountValueNum">必要アイテム数(Num)</param>
        public void SetJobItemDetailView(string itemNameValueString, string itemDetailValueString, int itemCountValueNum)
        {
            // A null or empty name or description, or a negative count, logs an error and returns
            // before any text is written. A count of 0 is still shown.
            if (string.IsNullOrEmpty(itemNameValueString) || string.IsNullOrEmpty(itemDetailValueString) || itemCountValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            itemNameValueText.text = itemNameValueString;
            itemDetailValueText.text = itemDetailValueString;
            itemCountValueText.text = itemCountValueNum.ToString("#,0");
        }


    }
}
