using System;
using Alice.Util;

namespace Alice.Config.Card
{
    /// <summary>
    /// カードコンフィグクラス
    /// </summary>
    public static class CardConfig
    {
        /// <summary>
        /// カードの使用できる範囲
        /// </summary>
        public enum RangeType
        {
            /// <summary>
            /// ノーマル・スキルカードの使用範囲(指定なしは設定しない)
            /// </summary>
            None = 0, // 指定なし
            /// <summary>
            /// Single and Multiple are the values in use. None marks a card with no range set and
            /// must not be assigned as a real range.
            /// </summary>
            Single = 1, // 単体
            Multiple = 2, // 全体
        }
    }
}
