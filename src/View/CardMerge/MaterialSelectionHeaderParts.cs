/*
 * Sets the header texts of the material selection screen: a title chosen by view type, a
 * selected-count label shown against a fixed limit of 20, and a combined sort label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// 素材選択画面-上部パーツ.
    /// </summary>
    public class MaterialSelectionHeaderParts : MonoBehaviour
    {
        [SerializeField]
        [Header("素材数")]
        private GameObject materailCountParts = null;

        [SerializeField]
        private Text materialCountValueText = null;

        [SerializeField]
        [Header("並び替え")]
        private Text materialSortingValueText = null;

        [SerializeField]
        [Header("タイトルテキスト")]
        private Text titleText = null;
        
        /// <summary>
        /// 表示設定.
        /// </summary>
        /// <param name="viewType">表示状態.</param>
        public void SetMaterialSelectionView(int viewType)
        {
            // Only 0, 1 and 2 set a title. Any other value leaves the previous title in place.
            if (viewType == 0)
            {
                titleText.text = "選擇強化素材";
            }
            else if (viewType == 1)
            {
                titleText.text = "選擇進化素材";
            }
            else if (viewType == 2)
            {
                titleText.text = "選擇突破界限素材";
            }
        }

        /// <summary>
        /// 素材数を非表示にする
        /// </summary>
        public void HideMaterialCountParts()
        {
            materailCountParts.SetActive(false);
        }

        /// <summary>
        /// 選択済み素材のカードの枚数のビューを設定します.
        /// </summary>
        /// <param name="materialCountValueNum">Material count number.</param>
        public void SetMaterialCountValueView(int materialCountValueNum)
        {
            // A negative count logs an error and keeps the old text.
            if (materialCountValueNum < 0)
            {
                Debug.LogError("値が存在しない");
                return;
            }
            // The #,0 format adds group separators, so 3 shows as 3/20 and 1234 as 1,234/20. The
            // limit of 20 is fixed here, not passed in.
            materialCountValueText.text = materialCountValueNum.ToString("#,0") + "/20";
        }

        /// <summary>
        /// ソートのラベルおよび、昇順または降順のオーダーのラベルを設定します.
        /// </summary>
        /// <param name="materialSortingValueString">Material sorting label.</param>
        /// <param name="materialSortingOrderValueString">Material sorting order label.</param>
        public void SetMaterialSortingValueText(string materialSortingValueString, string materialSortingOrderValueString)
        {
            // The sort label and the order label are joined with a spaced bar, so A and B show as
            // A | B.
            materialSortingValueText.text = materialSortingValueString + " | " + materialSortingOrderValueString;
        }
    }
}
