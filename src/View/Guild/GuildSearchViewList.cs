/*
 * Rebuilds the guild result rows each time a page is set. OnSetGuildSearchViewList first clears
 * the previous rows, then creates one notAffiliationGuildInformationPrefab instance per GuildModel
 * under this object's transform. Each instance's NotAffiliationGuildInformation component is
 * initialized with the view type and its model, and the rows follow the order of the given list.
 */
using System.Collections.Generic;
using Alice.Model.Guild;
using UnityEngine;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド検索リストビュークラス
    /// </summary>
    public class GuildSearchViewList : MonoBehaviour
    {
        /// <summary>
        /// ゲーム内にあるギルド検索リストのGameObject
        /// </summary>
        [SerializeField]
        private List<GameObject> guildSearchList;

        /// <summary>
        /// 現在所属していないギルドのPrefab
        /// </summary>
        [SerializeField]
        private GameObject notAffiliationGuildInformationPrefab;

        /// <summary>
        /// ギルド検索リストを表示する
        /// この処理からギルドリストが生成されて表示される
        /// </summary>
        /// <param name="guildSearchViewType">どこから来たか</param>
        /// <param name="guildModelList">ギルド情報のリスト</param>
        public void OnSetGuildSearchViewList(GuildSearchViewType guildSearchViewType, List<GuildModel> guildModelList)
        {
            ClearListView();
            
            foreach (var guildModel in guildModelList)
            {
                AddListItem(guildSearchViewType, guildModel);
            }
        }

        /// <summary>
        /// ギルド検索リストを初期化する関数
        /// 一覧に要素が残っているので消す
        /// </summary>
        private void ClearListView()
        {
            guildSearchList.Clear();

            // ギルド検索リストを一気に削除する
            foreach (Transform child in this.transform)
            {
                // Destroy takes effect at the end of the frame, so the old children still exist
                // while new rows are added in the same call. Every child of this transform is
                // removed, not only the objects held in guildSearchList.
                Destroy(child.gameObject);
            }
        }

        /// <summary>
        /// ギルドリストから取り出すようの要素をオブジェクトから取得する
        /// 名前
        /// メンバー数など
        /// 参照:GuildModel
        /// </summary>
        /// <param name="guildSearchViewType">どこから来たか</param>
        /// <param name="guildModel">ギルド情報モデル</param>
        private void AddListItem(GuildSearchViewType guildSearchViewType, GuildModel guildModel)
        {
            GameObject instance =
                Instantiate(notAffiliationGuildInformationPrefab, Vector3.zero, Quaternion.identity);
            // Passing false keeps the prefab's local position, rotation and scale under the new
            // parent instead of preserving its world position.
            instance.transform.SetParent(transform, false);
            
            guildSearchList.Add(instance); 
            instance.GetComponent<NotAffiliationGuildInformation>().Initialize(guildSearchViewType, guildModel);
        }
    }
}
