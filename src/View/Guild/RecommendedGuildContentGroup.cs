/*
 * Creates recommended guild entries by instantiating recommendedGuildParts under
 * setRecommendedGuildInstance's transform and keeping each instance in recommendedGuildList. The
 * entries are only created here; their contents are not filled in.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Alice.View.Guild
{
    /// <summary>
    /// おすすめギルド一覧コンテンツクラス
    /// </summary>
    public class RecommendedGuildContentGroup : MonoBehaviour
    {
        /// <summary>
        /// 表示するギルドの情報をセットするギルド情報リスト
        /// </summary>
        [SerializeField]
        private GameObject setRecommendedGuildInstance;

        /// <summary>
        /// ギルドの情報を表示するPrefab
        /// </summary>
        [SerializeField]
        private GameObject recommendedGuildParts;
        
        /// <summary>
        /// 推薦ギルド一覧に表示するギルドの情報のリスト
        /// </summary>
        [SerializeField]
        private List<GameObject> recommendedGuildList = new List<GameObject>();

        /// <summary>
        /// 推薦ギルドの一覧を設定する
        /// </summary>
        /// <param name="recommendedGuildListValue">推薦ギルドの一覧お値</param>
        public void SetrecommendedGuildSelect(int recommendedGuildListValue)
        {
            // Each call appends that many new instances to the ones already present, so calling
            // with 3 twice leaves 6. A count of 0 or less creates none.
            for (int i = 0; i < recommendedGuildListValue; i++)
            {
                GameObject recommendedGuildPartsInstance = Instantiate(recommendedGuildParts);
                recommendedGuildPartsInstance.transform.SetParent(
                    setRecommendedGuildInstance.transform, false);
                recommendedGuildList.Add(recommendedGuildPartsInstance);
            }
        }
    }
}
