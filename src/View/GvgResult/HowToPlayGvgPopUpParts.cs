/*
 * Popup for the GvG how-to-play pages. Show copies each sprite from InitialData into the image
 * slot with the same index, then opens the popup with DoShow.
 */
using System;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult
{
    public class HowToPlayGvgPopUpParts : PopupView
    {
        /// <summary>
        /// Gvgの遊び方用のスプライトイメージ
        /// </summary>
        [SerializeField] private Image[] howToPlayImages;

        /// <summary>
        /// Data that is not an InitialData returns without opening the popup. Sprite i goes to
        /// image i, so the sprite array must not be longer than howToPlayImages. Extra image slots
        /// keep their current sprite.
        /// </summary>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            var how = data as InitialData;

            if (how == null)
            {
                return;
            }

            for (var i = 0; i < how.howToPlaySprites.Length; i++)
            {
                howToPlayImages[i].sprite = how.howToPlaySprites[i];
            }

            DoShow(container, action);
        }

        public class InitialData
        {
            /// <summary>
            /// Gvgの遊び方用のスプライト配列
            /// </summary>
            public Sprite[] howToPlaySprites;
			
            /// <summary>
            /// Gvgの遊び方ポップアップデータ初期化
            /// </summary>
            /// <param name="howToPlaySprites"> Gvgの遊び方用のスプライト配列 </param>
            public InitialData(Sprite[] howToPlaySprites)
            {
                this.howToPlaySprites = howToPlaySprites;
            }
        }
    }
}
