/*
 * Event mission list that groups its mission items under title headers. Organize destroys the
 * previous headers, groups the items by MissionTitleMstId and matches each group to a title model.
 * It then hides every item, moves it out of the scroll content, and re-adds each group as a header
 * followed by its sorted items. Groups with a title come first, with the latest end time first,
 * and groups with no matching title follow without a header. When there are no missions it returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Mission;
using UnityEngine;
using RenvaNix.Util;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッション　Scroll View
    /// </summary>
    public class EventMissionScrollView : MissionScrollView
    {
        private const MissionTabManagerView.MissionTabType missionTabTypeValue = MissionTabManagerView.MissionTabType.MissionEvent; //自分タブ：イベント

        /// <summary>
        /// Maps each title model that matched a group to that group's item views. Every Organize
        /// call rebuilds it.
        /// </summary>
        private Dictionary<MissionTitleMstModel, List<MissionItemView>> missionItemHeaderDictionnary;
        /// <summary>
        /// Header instances made by AddTitleHeader, kept so RemoveAllHeader can destroy them on the
        /// next Organize.
        /// </summary>
        private List<MissionItemHeaderView> missionItemHeaderList;

        public override void Init()
        {
            base.Init();
            missionTabType = missionTabTypeValue;
            missionItemHeaderDictionnary = new Dictionary<MissionTitleMstModel, List<MissionItemView>>();
            missionItemHeaderList = new List<MissionItemHeaderView>();
        }

        /// <summary>
        /// 「ミッション　Scroll View」のTitleのHeader追加
        /// </summary>
        /// <param name="missionItemHeaderViewPrefab">ミッションリストのタイトル　prefab</param>
        /// <param name="missionTitleMstModel">Header表示データ</param>
        private void AddTitleHeader(MissionItemHeaderView missionItemHeaderViewPrefab, MissionTitleMstModel missionTitleMstModel)
        {
            // A null title marks a group with no matching title model. Organize still shows that
            // group's items, just without a header.
            if (ReferenceEquals(missionTitleMstModel, null))
            {
                return;
            }
            var missionItemHeaderView = UnityEngine.Object.Instantiate(missionItemHeaderViewPrefab);
            missionItemHeaderView.SetUI(MissionTabManagerView.MissionTabType.MissionEvent, missionTitleMstModel);
            missionItemHeaderList.Add(missionItemHeaderView);
            missionItemHeaderView.gameObject.transform.SetParent(scrollParent.transform, false);
            missionItemHeaderView.gameObject.transform.SetAsLastSibling();
            missionItemHeaderView.gameObject.SetActive(true);
        }

        /// <summary>
        /// ミッションScroll Viewの整理
        /// </summary>
        /// <param name="missionItemHeaderViewPrefab"></param>
        /// <param name="missionTitleMstModelList"></param>
        public bool Organize(MissionItemHeaderView missionItemHeaderViewPrefab, IEnumerable<MissionTitleMstModel> missionTitleMstModelList)
        {
            RemoveAllHeader();
            missionItemHeaderDictionnary.Clear();

            if (IsNoMission())
            {
                return false;
            }

            //MissionTitleMstId分割する。
            var missionTitleGroupIDs = missionItemViewList.ToLookup(item => item.MissionTitleMstId);
            //thisモデルが、所属するHeaderModelをDictioaryにする
            var missionGroups =
                missionTitleGroupIDs.Select(
                    missionGroup => new KeyValuePair<MissionTitleMstModel, List<MissionItemView>>(
                        missionTitleMstModelList.Where(item =>
                            item.missionTitleMstRecord.missionTitleMstId == missionGroup.Key).FirstOrDefault(),
                    missionGroup.ToList())).ToList();
            // Null keys are dropped here because a Dictionary cannot hold them. The display loop
            // re-adds those groups from missionGroups.
            missionItemHeaderDictionnary =
                missionGroups.Where(pair => !ReferenceEquals(pair.Key, null)).ToDictionary(pair => pair.Key, pair => pair.Value);

            //ビューを移動
            foreach (var missionView in missionItemViewList)
            {
                missionView.gameObject.SetActive(false);
                // Hidden items are parked under beforeSortParent's parent, so the scroll content
                // holds only what the loop below re-adds.
                missionView.gameObject.transform.SetParent(beforeSortParent.parent,false);
            }
            //再配置と表示
            foreach (var keyValue in missionItemHeaderDictionnary.OrderByDescending(item=>item.Key.missionTitleMstRecord.endTime)
                         .Concat(missionGroups.Where(item => ReferenceEquals(item.Key, null))))
            {
                //ダイスプレイするものを表示
                //Header表示
                AddTitleHeader(missionItemHeaderViewPrefab, keyValue.Key);
                var sortedList = SortMissionList(keyValue.Value);
                //リストを表示
                foreach (var dispMission in sortedList)
                {
                    dispMission.gameObject.transform.SetParent(scrollParent.transform, false);
                    dispMission.gameObject.transform.SetAsLastSibling();
                    dispMission.gameObject.SetActive(true);
                }
            }

            return true;
        }

        /// <summary>
        /// Missionタイトルを全部削除
        /// </summary>
        private void RemoveAllHeader()
        {
            missionItemHeaderList.DestroyAllAndClear();
        }
    }
}
