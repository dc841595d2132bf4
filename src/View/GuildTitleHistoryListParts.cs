using System.Collections.Generic;
using Alice;
using Alice.Model.Guild;
using Alice.View.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View
{
    /// <summary>
    /// ギルド称号履歴リストクラス
    /// 目録、図鑑などで使用する
    /// </summary>
    public class GuildTitleHistoryListParts : MonoBehaviour
    {
        /// <summary>
        /// GuildTitleViewList
        /// ギルドタイトルリスト
        /// </summary>
        [SerializeField]
        private GameObject guildTitleViewList;

        /// <summary>
        /// ギルドタイトルのリスト
        /// </summary>
        private List<GameObject> guildTitleList;

        /// <summary>
        /// GuildTitleListPrefab
        /// ギルドタイトルのPrefab
        /// </summary>
        [SerializeField]
        private GameObject guildTitleListPrefab;

        /// <summary>
        /// GuildTitleCountText
        /// ギルドタイトル数
        /// </summary>
        [SerializeField]
        private Text guildTitleCountText;

        /// <summary>
        /// GuildTitleNothingText
        /// ギルドタイトルが何もない時のテキスト
        /// </summary>
        [SerializeField]
        private GameObject guildTitleNothingText;

        /// <summary>
        /// ゲーム開始時
        /// </summary>
        /// <param name="guildTitleHistoryModel">ギルド称号</param>
        public void Initialize(GuildTitleHistoryModel guildTitleHistoryModel)
        {
            // The list is created on the first call only, so ClearList right after removes
            // title objects from an earlier call.
            guildTitleList = guildTitleList ?? new List<GameObject>();
            ClearList();

            // When the model reports no titles, only the "nothing" text is shown and no items are
            // created.
            if (guildTitleHistoryModel.ExistsGuildTitleModelList)
            {
                foreach (var guildTitleModel in guildTitleHistoryModel.GuildTitleModelList)
                {
                    AddListItem(guildTitleModel);
                }
                guildTitleNothingText.SetActive(false);
            }
            else
            {
                guildTitleNothingText.SetActive(true);
            }
        }

        /// <summary>
        /// 必要なくなった時に消す処理
        /// </summary>
        private void ClearList()
        {
            guildTitleList.ForEach(
                prefab =>
                {
                    // DestroyImmediate removes each object right away, so the view never shows old
                    // and new rows at the same time.
                    DestroyImmediate(prefab);
                });
            guildTitleList.Clear();
        }

        /// <summary>
        /// 称号リストにリストアップする
        /// </summary>
        private void AddListItem(GuildTitleModel guildTitleModel)
        {
            GameObject instance =
                Instantiate(guildTitleListPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            // Titles are parented under guildTitleViewList, not under this object, with their
            // local layout kept.
            instance.transform.SetParent(guildTitleViewList.transform, false);
            
            this.guildTitleList.Add(instance); 
            // The prefab must carry a GuildTitleHistoryView component, or this line throws.
            instance.GetComponent<GuildTitleHistoryView>().SetUI(guildTitleModel.GuildTitleMstModel);
        }
    }
}
