/*
 * Rebuilds the list of guild titles from a GuildTitleSelectModel. Each call first destroys the
 * items made by the previous call, then instantiates the prefab once per title under the list
 * container and hands the model to the item's GuildTitleSelectView. When the model reports no
 * titles, a placeholder text is shown instead. guildTitleList tracks the created items so the next
 * rebuild can remove them.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Alice.View.Guild;
using Alice.Model.Guild;


namespace Alice.View {
    public class GuildTitleListParts : MonoBehaviour
    {

        [SerializeField]
        private GameObject guildTitleViewList;  // 称号がいっぱいのリスト

        [SerializeField]
        private GameObject guildTitleListPrefab;   // 称号プレハブ。

        [SerializeField]
        private Text guildTitleCountText;       // 渡した称号の数

        [SerializeField]
        private GameObject guildTitleNothingText;  // 称号がない時に出すテキスト

        /// <summary>
        /// Holds only items created by AddListItem; ClearList empties it after destroying them.
        /// </summary>
        List<GameObject> guildTitleList = new List<GameObject>();  // 削除用リスト

        /// <summary>
        /// 称号のリストを初期化する。
        /// </summary>
        /// <param name="guildTitleSelectModel">Guild title select model.</param>
        public void Initialize(GuildTitleSelectModel guildTitleSelectModel)
        {
            ClearList();    // リストを初期化。
            // 称号アイコンを出す
            if (guildTitleSelectModel.ExistsGuildTitleModelList)
            {
                foreach (GuildTitleModel guildTitleModel in guildTitleSelectModel.GuildTitleModelList)
                {
                    AddListItem(guildTitleModel);
                }
                // Hidden only after the items are added; with no titles nothing is instantiated
                // and the text is shown instead.
                guildTitleNothingText.SetActive(false);
            }
            else
            {
                // 称号がない場合は、テキストを出すこと。
                guildTitleNothingText.SetActive(true);
            }

        }

        /// <summary>
        /// 所有称号リストの初期化
        /// </summary>
        private void ClearList()
        {
            // Destroy takes effect at the end of the frame, so old items stay in the hierarchy
            // until then even though the list is already empty.
            guildTitleList.ForEach(prefab => Destroy(prefab));
            guildTitleList.Clear();
        }
            
        /// <summary>
        /// 所有称号を追加。
        /// </summary>
        /// <param name="guildTitleModel">Guild title model.</param>
        private void AddListItem(GuildTitleModel guildTitleModel)
        {
            GameObject listItem = Instantiate(guildTitleListPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            // Passing false keeps the prefab's local transform under the container rather than
            // preserving its world position at the origin.
            listItem.transform.SetParent(guildTitleViewList.transform, false);
            // リストにインスタンスを追加。
            guildTitleList.Add(listItem);

            // 管理する所有称号にモデルを渡す。
            listItem.GetComponent<GuildTitleSelectView>().SetUI(guildTitleModel);
        }


        /// <summary>
        /// 現在の所属人数/最大人数を設定する
        /// </summary>
        /// <param name="guildModel">Guild model.</param>
        private void SetTitleNum(GuildModel guildModel)
        {
            // Shows the GuildUserModelList count over MaxGuildDataNum; for example, 12 users and a
            // maximum of 30 give 12/30.
            guildTitleCountText.text = string.Format("{0}/{1}", guildModel.GuildUserModelList.Count, guildModel.GuildConfigModel.MaxGuildDataNum);

        }


    }
}
