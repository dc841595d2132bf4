/*
 * Shows one character's icon as a pressable button. InitializeObjectView stores the model, starts
 * an asynchronous icon load into itemImage and sizes the RectTransform. The click and press
 * overrides hand that stored model to their event handlers. The size is kept in a field, so a size
 * set through SetSize before initialization is reused when InitializeObjectView applies it. The
 * black overlay is toggled separately from the icon.
 */
using Alice.View.Common;
using Alice.EventHandler.Character;
using Alice.Model.Mst;
using Alice.Model.Character;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using Aries.Common;
using Aries.Coroutines;
using Alice.AssetBundle.Character;

namespace Alice.View.Character
{
    /// <summary>
    /// キャラクター
    /// </summary>
	public class CharacterView :
        BaseButton<
            ICharacterPartsClickEventHandler,
            ICharacterPartsPressEventHandler
    >, IObjectCommonView
    {
        private CharacterModel characterModel;   // キャラクター情報
        [SerializeField]
        private GameObject objectBlackImage;    // 黒画面
        [SerializeField]
        private Image itemImage;    // アイテム画像
        /// <summary>
        /// Default square size of 126 by 126. SetSize replaces it, and InitializeObjectView
        /// reapplies whatever value it holds at that time.
        /// </summary>
        private Vector2 imageSize = new Vector2(126, 126);  //通常キャラクター用画像サイズ
        /// <summary>
        /// 画像取得
        /// </summary>
        /// <returns></returns>
        public Sprite GetImageSprite()
        {
            return this.itemImage.sprite;
        }
        /// <summary>
        /// 画面表示初期化
        /// </summary>
        /// <param name="characterModel"></param>
        public void InitializeObjectView<T>(T characterModel)
        {
            // キャラ情報取得
            this.characterModel = characterModel as CharacterModel;
            // キャラ画像設定
            SetItemImage(this.characterModel);
			// The size is applied after the load has started, so the icon appears at the stored
			// size once the sprite arrives.
			GetComponent<RectTransform>().sizeDelta = imageSize;
        }

        /// <summary>
        /// 画像読み込み
        /// </summary>
        /// <param name="characterModel"></param>
        public void SetItemImage(CharacterModel characterModel)
        {
            // The loader returns the sprite through a callback, so itemImage is filled only after
            // loading completes, not by the time this method returns.
            AriesCoroutine.Process(AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterIconSprite(characterModel, res =>
            {
                // Unity's null comparison is also true for a destroyed Image, so a view destroyed
                // before loading finishes skips the assignment.
                if (itemImage != null)
                {
                    itemImage.sprite = res;
                }
            }), null);
        }
        /// <summary>
        /// 黒背景設定
        /// </summary>
        /// <param name="isSet"></param>
        public void SetObjectBlackImage(bool isSet)
        {
            if (objectBlackImage != null)
            {
                objectBlackImage.SetActive(isSet);
            }
        }

        /// <summary>
        /// 大きさの直接設定によるサイズ変更
        /// </summary>
        /// <param name="size"></param>
        public void SetSize(int size)
        {
            // The value is stored as well as applied, so a later InitializeObjectView keeps this
            // size instead of returning to 126.
            imageSize = new Vector2(size, size);
            RectTransform rect = GetComponent<RectTransform>();
            rect.sizeDelta = imageSize;
        }

        //プッシュ
        public override void ExecuteClick(ICharacterPartsClickEventHandler controller)
        {
            // Passes the model stored by InitializeObjectView. Before that call, the field still
            // holds its default.
            controller.OnClickCharacter(characterModel);
        }
        //長押し
        public override void ExecutePress(ICharacterPartsPressEventHandler controller)
        {
            controller.OnPressCharacter(characterModel);
        }

    }
}
