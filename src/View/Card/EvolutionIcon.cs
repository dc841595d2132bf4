/*
 * Drives a row of evolution icon slots: for each slot index it toggles the filled icon, that
 * icon's parent frame and a shine effect from a filled count and a slot count. Both methods walk
 * evolutionIconList by index and reuse the index into evolutionShiningIconList, so that array
 * needs at least as many entries. The detail-screen variant differs only in keeping every shine
 * off.
 */
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// リストで表示されるコスト進化回数のアイコン表示
    /// </summary>
    public class EvolutionIcon : MonoBehaviour
    {
        // コスト進化アイコンリスト
        [SerializeField]
        private GameObject[] evolutionIconList;

        /// <summary>
        /// Parallel to evolutionIconList: entry i is the shine for slot i.
        /// </summary>
        [SerializeField]
        private GameObject[] evolutionShiningIconList;
        
        /// <summary>
        /// リストで表示されるコスト進化回数をセットする処理
        /// </summary>
        /// <param name="evolutionType">アイコン数</param>
        public void SetEvolutionIconTypeView(int evolutionType, int maxEvolutionCount)
        {
            // Accepted filled counts are 0 to 3; anything else logs an error and changes nothing.
            if (evolutionType < 0 || 3 < evolutionType)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            // e.g. evolutionType 2 and maxEvolutionCount 3 with four slots: icons 0 and 1 on,
            // frames 0 to 2 on, and the shine only on slot 2, the first unfilled one.
            for (var i = 0; i < evolutionIconList.Length; i++)
            {
                // 進化アイコンの表示非表示
                evolutionIconList[i].SetActive(i < evolutionType);

                // 八角形の表示非表示
                evolutionIconList[i].transform.parent.gameObject.SetActive(i < maxEvolutionCount);

                // キラキラエフェクトの表示非表示
                evolutionShiningIconList[i].SetActive( i == evolutionType);
            }
        }

        /// <summary>
        /// カード詳細画面で表示されるコスト進化回数をセットする処理
        /// </summary>
        /// <param name="evolutionType"></param>
        /// <param name="maxEvolutionCount"></param>
        public void SetCardDetailEvolutionIconTypeView(int evolutionType, int maxEvolutionCount)
        {
            if (evolutionType < 0 || 3 < evolutionType)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            for (var i = 0; i < evolutionIconList.Length; i++)
            {
                // 進化アイコンの表示非表示
                evolutionIconList[i].SetActive(i < evolutionType);

                // 八角形の表示非表示
                evolutionIconList[i].transform.parent.gameObject.SetActive(i < maxEvolutionCount);
                
                // キラキラエフェクトの表示
                evolutionShiningIconList[i].SetActive(false);
            }
        }
    }
}
