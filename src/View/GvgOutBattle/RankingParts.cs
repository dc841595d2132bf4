/*
 * Fills one ranking row with the type name, the user's own rank and the total count taken from a
 * single self-rank record.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.Data.GvgOutBattle;

namespace Alice.View.GvgOutBattle
{
    /// <summary>
    /// ランキング情報
    /// </summary>
    public class RankingParts : MonoBehaviour
    {
        #region プロパティ

        [SerializeField]
        private Text typeName;

        [SerializeField]
        private Text selfRankValue;

        [SerializeField]
        private Text totalRankValue;

        #region メソッド
        /// <summary>
        /// ランキングパーツの表示設定
        /// </summary>>
        public void SetRankingParts(SelfRankAliceRecord selfRankAliceRecord)
        {
            typeName.text = selfRankAliceRecord.typeName;
            // The rank and the total are formatted the same way, with group separators and a "名"
            // suffix: rank 1234 becomes "1,234名" under an English culture.
            selfRankValue.text = selfRankAliceRecord.rank.ToString("N0") + "名";
            totalRankValue.text = selfRankAliceRecord.total.ToString("N0") + "名";
        }
        #endregion
        #endregion
    }
}
