/*
 * Fills one row of the guild contribution ranking: the rank number, plus the name and value for
 * the own guild and the enemy guild. Init takes these values from a GvgMvpRankDetail, and
 * EmptyInit fills a placeholder row for a rank with no data. Each setter logs an error and leaves
 * its texts unchanged when given a null name, a rank of zero or less, or a negative value.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Data.GvgOutBattle;

namespace Alice.View.GvgOutBattle {
    /// <summary>
    /// ギルド対抗ギルド貢献度ランキングカスタムリストPrefabの挙動を定義するクラス
    /// </summary>
    public class GvgOutBattleContributionPartsView : MonoBehaviour {
        #region フィールド
        /// <summary>
        /// ランキングテキスト
        /// </summary>
        [SerializeField]
        private Text rankValueText;

        /// <summary>
        /// 自ギルドネームテキスト
        /// </summary>
        [SerializeField]
        private Text myGuildNameText;

        /// <summary>
        /// 自ギルドポイントテキスト
        /// </summary>
        [SerializeField]
        private Text myGuildObtainValueText;

        /// <summary>
        /// 敵対ギルドネームテキスト
        /// </summary>
        [SerializeField]
        private Text enemyGuildNameText;

        /// <summary>
        /// 敵対ギルドポイントテキスト
        /// </summary>
        [SerializeField]
        private Text enemyGuildObtainValueText;
        #endregion

        #region メソッド
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="detail">ランキングの詳細</param>
        public void Init(GvgMvpRankDetail detail) {
            SetRankValue(detail.rank);
            SetMyGuildData(detail.nameA, detail.valueA);
            SetEnemyGuildData(detail.nameB, detail.valueB);
        }

        /// <summary>
        /// データが無い状態の初期化
        /// </summary>
        /// <param name="rank">ランキングのインデックス</param>
        public void EmptyInit(int rank) {
            // The argument is a zero-based position, so it is shifted to a one-based rank:
            // position 0 shows 1 and position 4 shows 5.
            SetRankValue(rank + 1);
            // An empty name is what makes the setters show the placeholder text, and 0 passes
            // their negative-value check.
            SetMyGuildData(string.Empty, 0);
            SetEnemyGuildData(string.Empty, 0);
        }

        /// <summary>
        /// ランキング文字列情報をセットする
        /// </summary>
        /// <param name="rankingValue">ランキング文字列情報</param>
        private void SetRankValue(int rankingValue) {
            // A rank of zero or less is logged, and the previous text is kept.
            if (rankingValue <= 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            rankValueText.text = rankingValue.ToString();
        }

        /// <summary>
        /// 自ギルド文字列情報をセットする
        /// </summary>
        /// <param name="nameValueString">名前文字列情報</param>
        /// <param name="obtainValue">獲得数</param>
        private void SetMyGuildData(string nameValueString, int obtainValue) {
            // A null name or a negative value returns before either text is written, so the name
            // and its value are updated together or not at all.
            if (nameValueString == null) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            if (obtainValue < 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            myGuildNameText.text = nameValueString;
            // An empty name shows the placeholder text instead of the number. Otherwise N0 adds
            // group separators with no decimals, so 1234567 becomes "1,234,567" under a culture
            // that uses commas.
            if (nameValueString == string.Empty) { myGuildObtainValueText.text = "從缺"; }
            else { myGuildObtainValueText.text = obtainValue.ToString("N0"); }
        }

        /// <summary>
        /// 敵ギルド文字列情報をセットする
        /// </summary>
        /// <param name="nameValueString">名前文字列情報</param>
        /// <param name="obtainValue">獲得数</param>
        private void SetEnemyGuildData(string nameValueString, int obtainValue) {

            if (nameValueString == null) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            if (obtainValue < 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }

            // Applies the same checks and the same placeholder rule as SetMyGuildData, but to the
            // enemy guild's texts.
            enemyGuildNameText.text = nameValueString;
            if (nameValueString == string.Empty) { enemyGuildObtainValueText.text = "從缺"; }
            else { enemyGuildObtainValueText.text = obtainValue.ToString("N0"); }
        }
        #endregion
    }
}
