using UnityEngine;

namespace Alice.Manager.Scenario
{
    /// <summary>
    /// 単語クラス
    /// </summary>
	public class WordObject
	{
        /// <summary>
        /// テキスト
        /// </summary>
		public string word;

        /// <summary>
        /// 大きい文字ですか
        /// </summary>
		public bool isBig;

        /// <summary>
        /// 赤文字ですか
        /// </summary>
		public bool isRed;

        /// <summary>
        /// 表示オブジェ
        /// </summary>
		public GameObject gameObj;
	}
}
