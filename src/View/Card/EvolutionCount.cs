/*
 * Shows a current and a maximum evolution count as two texts, the second prefixed with a slash,
 * after rejecting a negative first argument.
 */
using Alice.AssetBundle;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// カードリストの詳細画面で表示するコストの進化回数
    /// </summary>
    public class EvolutionCount : MonoBehaviour
    {
        // 数値
        [SerializeField]
        private Text evolutionCountValueText;
        
        [SerializeField]
        private Text evolutionCountMaxText;

        /// <summary>
        /// リストで表示されるコスト進化回数をセットする処理
        /// </summary>
        /// <param name="maxEvolutionCount"></param>
        /// <param name="evolutionMaxCount"></param>
        public void SetEvolutionCountView(int maxEvolutionCount, int evolutionMaxCount)
        {
            // Only the first argument is checked; a negative value logs an error and returns
            // before either text changes.
            if (maxEvolutionCount < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            evolutionCountValueText.text = maxEvolutionCount.ToString();
            // e.g. (2, 4) shows "2" and "/4"; the maximum is written without digit grouping.
            evolutionCountMaxText.text   = "/" + evolutionMaxCount;
        }
    }
}
