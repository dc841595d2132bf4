/*
 * Daily mission list view built on MissionScrollView. Init runs the base setup and then sets the
 * tab type to daily. Organize places one daily title header in the scroll content before the base
 * class arranges the mission items, and skips both steps when there are no missions.
 */
using System;
using Alice.Model.Mission;
using UnityEngine;
using RenvaNix.Util;
using Object = UnityEngine.Object;

namespace Alice.View.Mission
{
    /// <summary>
    /// デイリーミッションScrollView
    /// </summary>
    public class DailyMissionScrollView : MissionScrollView
    {
        private const MissionTabManagerView.MissionTabType missionTabTypeValue = MissionTabManagerView.MissionTabType.MissionDaily; //自分タブ：デイリー

        public override void Init()
        {
            base.Init();
            missionTabType = missionTabTypeValue;
        }


        /// <summary>
        /// 「ミッション　Scroll View」のTitleのHeader追加
        /// </summary>
        /// <param name="missionItemHeaderViewPrefab"></param>
        private void AddTitleHeader(MissionItemHeaderView missionItemHeaderViewPrefab)
        {
            var missionItemHeaderView = UnityEngine.Object.Instantiate(missionItemHeaderViewPrefab);
            // The daily header needs no title model, because its text comes from fixed daily
            // strings in MissionItemHeaderView.
            missionItemHeaderView.SetUI(MissionTabManagerView.MissionTabType.MissionDaily);
            missionItemHeaderView.gameObject.transform.SetParent(scrollParent, false);
            missionItemHeaderView.gameObject.SetActive(true);
        }

        /// <summary>
        /// アイテムリストの整理
        /// </summary>
        /// <param name="missionItemHeaderViewPrefab">MissionItemHeaderView　prefab</param>
        public void Organize(MissionItemHeaderView missionItemHeaderViewPrefab)
        {
            // Returning here adds no header and skips base.Organize, so an empty daily tab gets
            // neither a header nor any arranging.
            if(IsNoMission())
            {
                return;
            }
            //「Sorting Scroll View」の整理
            AddTitleHeader(missionItemHeaderViewPrefab);
            base.Organize();
        }
    }
}
