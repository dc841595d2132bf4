/*
 * Fills a popup from an InitialData object and then shows it. Show toggles the shop and refuse
 * texts by gachaRefused and shows the medal info block when refused or when there is medal text.
 * It then writes the crystal amount and sets up the limited-count row before calling DoShow. A
 * remainingCount of -1, the constructor default, means no count limit. Any value of 0 or more
 * shows the remaining-count text and bonus item and moves the medal block.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using System;
using Alice.AssetBundle.Common;
using RenvaNix.Core.Common;

namespace Alice.View.Gacha
{
	/// <summary>
	/// ガチャの注意ポップアップのView
	/// </summary>
	public class GachaRefusePopupView : PopupView
	{
        /// <summary>
        /// 回数残りテキスト
        /// </summary>
        private const string remainingTextStr1 = "剩下次數：";

        /// <summary>
        /// 回数残りテキスト２
        /// </summary>
        private const string remainingTextStr2 = "次";

        private const float medalInfoPartsSSGachaYPos = -255f;

        private const float medalInfoPartsYPos = -85f;
		
        [SerializeField]
        private Text shopText;

        [SerializeField]
        private Text refuseText;

        [SerializeField]
        private Text crystalAmountText;

        [SerializeField]
        private Text remainingText;

        [SerializeField]
        private GameObject bonusItemObject;

        [SerializeField]
        private Text medalInfoText;

        private InitialData initData;

        /// <summary>
        /// これはビューが表示された時に最初に呼ばれる関数なのでデータを生成時に渡してInitを呼ぶ
        /// </summary>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            if (data == null)
            {
                return;
            }
            // Data of any other type yields null here and the next line throws, so callers must
            // pass InitialData.
            initData = data as InitialData;

			// 「ショップへ」テキストは天井まで引ききらないと表示しない。
            shopText.gameObject.SetActive(!initData.gachaRefused);

			// 「引くのを止めた」テキストは天井まで引き切らないと表示する。
            refuseText.gameObject.SetActive(initData.gachaRefused);

            // 掃魔章情報は引くのを止めた時か、情報が存在する時は表示する。
            medalInfoText.transform.parent.gameObject.SetActive(initData.gachaRefused || !string.IsNullOrEmpty(initData.medalInfoStr));
            medalInfoText.text = initData.medalInfoStr;

			// 水晶の枚数Viewの設定
            crystalAmountText.text = initData.crystalAmount.ToString("#,0");

            // 回数限定ガチャのUIの設定
            SetLimitedGachaUI();

            // DoShow runs last so the popup appears with every field already set. A null data
            // returns earlier and shows nothing.
            DoShow(container, action);
		}

        /// <summary>
        /// 回数限定ガチャのUIの設定
        /// </summary>
        private void SetLimitedGachaUI()
        {
            // 残りが-1の場合は回数限定ガチャでない
            var isLimitedGacha = initData.remainingCount >= 0;

            remainingText.gameObject.SetActive(isLimitedGacha);
            bonusItemObject.SetActive(isLimitedGacha);

            // Only y is changed; assigning the Vector2 back sets z to 0.
            Vector2 localPosition = medalInfoText.transform.parent.transform.localPosition;

            if (isLimitedGacha)
            {
                // 回数テキストを更新
                var text = remainingTextStr1;
                // With remainingCount 3, the text becomes the prefix, then
                // <color=#B42F00>3</color>, then the suffix, and is displayed as rich text.
                text += string.Format("<color=#{0}>", "B42F00");
                text += initData.remainingCount;
                text += "</color>";
                text += remainingTextStr2;
                remainingText.text = text;
                
                // 掃魔章の情報が長いので、座標を上部に変更
                localPosition.y = medalInfoPartsSSGachaYPos;
            }
            else
            {
                // 標準ガチャの場合はUIの座標はデフォルトのままでいいので、変更無しで大丈夫
                localPosition.y = medalInfoPartsYPos;
            }
            medalInfoText.transform.parent.transform.localPosition = localPosition;
        }

        /// <summary>
        /// 初期化用データ
        /// </summary>
        public class InitialData
        {
            public int crystalAmount;
            public bool gachaRefused;
            public int remainingCount;
            public string medalInfoStr;

            /// <summary>
            /// The defaults are empty medal text, which hides the medal block unless gachaRefused
            /// is true, and a remainingCount of -1 for a gacha without a count limit.
            /// </summary>
            public InitialData(int crystalAmount, bool gachaRefused, string medalInfoStr = "", int remainingCount = -1)
            {
                this.crystalAmount = crystalAmount;
                this.gachaRefused = gachaRefused;
                this.remainingCount = remainingCount;
                this.medalInfoStr = medalInfoStr;
            }
        }
    }
}
