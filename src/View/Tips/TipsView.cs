/*
 * Fills one tips screen from a TipsMstModel. Character tips load only a character sprite, while
 * other tips set the title and body text and load a background sprite. Sprites arrive later
 * through coroutine callbacks.
 */
using Alice.AssetBundle.Tips;
using Alice.Model.Mst;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Tips
{
    public class TipsView : MonoBehaviour
    {
        [SerializeField]
        private Image tipsImage;                     // 背景
        [SerializeField]
        private Image characterImage;                // キャラクター
        [SerializeField]
        private Text tipsTitleText;                   // タイトル
        [SerializeField]
        private Text tipsContentsText;                   // 豆知識内容

        public void Init(TipsMstModel tipsMst)
        {
            // A CharacterMstId above zero selects the character path; zero or a negative value
            // takes the normal path, and the two paths touch different fields.
            if (tipsMst.CharacterMstId > 0)
            {
                // キャラクター豆知識画像セット
                StartCoroutine(TipsAssetLoader.Instance.LoadCharacterTipsSprite(tipsMst, SetCharacterImage));
            }
            else
            {
                // 通常の豆知識画像セット
                this.tipsTitleText.text = tipsMst.Title;
                StartCoroutine(TipsAssetLoader.Instance.LoadSprite(tipsMst, SetBackImage));
                this.tipsContentsText.text = tipsMst.Tips;
            }
        }

        public void SetBackImage(Sprite sprite)
        {
            // The null check also covers an unassigned or destroyed image when the loader's
            // callback arrives.
            if (this.tipsImage != null)
            {
                this.tipsImage.sprite = sprite;
            }
        }

        public void SetCharacterImage(Sprite sprite)
        {
            if (this.characterImage != null)
            {
                this.characterImage.sprite = sprite;
            }
        }

    }
}
