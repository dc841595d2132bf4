using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildBoxGacha 
{
    /// <summary>
    /// ギルドボックスガチャのガチャ回数報酬アイテムパーツビュー
    /// </summary>
    public class GachaCountRewardObjectPartsView : MonoBehaviour 
    {
        /// <summary>
        /// アイテム画像
        /// </summary>
        [SerializeField]
        Image objectImage;

        /// <summary>
        /// アイテムの個数値を表示するテキスト
        /// </summary>
        [SerializeField]
        Text objectCountValueText;

        /// <summary>
        /// 表示を設定する
        /// </summary>
        /// <param name="objectSprite">オブジェクト画像</param>
        /// <param name="countValueInt">オブジェクトの個数値</param>
        public void SetView(Sprite objectSprite, int countValueInt, int objectTypeInt)
        {
            // Formats like "×1,000"; the sprite and type arguments have no effect.
            objectCountValueText.text = "×" + countValueInt.ToString("#,0");
        }
    }
}
