/*
 * Tracks the selected mission tab and updates the on/off look and notice badges of the tab views.
 * Awake fills the tab view array from child objects by their MissionTabType when the Inspector
 * leaves it empty, so it must run before CurrentTab is set. Setting CurrentTab switches every tab
 * off and then turns only the current one on.
 */
using System;
using UnityEngine;
using RenvaNix.Util;

namespace Alice.View.Mission
{
    /// <summary>
    /// タブの切り替えにおいて、プレイヤーが操作する様子が表示されるタブ
    /// プレイヤーが触れられる部分だけを表現しているので、各ボタンにアタッチする
    /// </summary>
    public class MissionTabManagerView : MonoBehaviour
    {
        /// <summary>
        /// ミッションのタブのタイプ
        /// </summary>
        public enum MissionTabType
        {
            /// <summary>
            /// These values double as array indices here and in the scroll view manager, so they
            /// have to stay 0, 1 and 2 in this order.
            /// </summary>
            MissionMain = 0,
            MissionDaily = 1,
            MissionEvent = 2,
        }

        /// <summary>
        /// 現在のタブ
        /// ミッションタブのタイプ
        /// </summary>
        private MissionTabType currentTab;

        /// <summary>
        /// ミッションのタブ View の配列
        /// </summary>
        [SerializeField]
        private MissionTabView[] missionTabViews;

        /// <summary>
        /// ミッションのタブ
        /// </summary>
        public MissionTabType CurrentTab
        {
            get
            {
                return this.currentTab;
            }
            set
            {
                this.currentTab = value;
                // Only the setter refreshes the tabs. The default MissionMain is not shown as
                // selected until a value is assigned.
                SetCurrentTab();

            }
        }

        /// <summary>
        /// オブジェクト起動時実行
        /// </summary>
        private void Awake()
        {
            if (CollectionUtil.IsNullOrEmpty(this.missionTabViews))
            {
                this.missionTabViews = new MissionTabView[Enum.GetValues(typeof(MissionTabType)).Length];

                foreach (var missionTabView in GetComponentsInChildren<MissionTabView>())
                {
                    this.missionTabViews[(int)missionTabView.MissionTabType] = missionTabView;
                }
            }
        }

        /// <summary>
        /// タブの切り替えにおいて、プレイヤーが触れられる部分だけを表現Viewの切り替え
        /// </summary>
        private void SetCurrentTab()
        {
            foreach (var tab in missionTabViews)
            {
                tab.SetMissionTabView(false);
            }

            this.missionTabViews[(int)this.currentTab].SetMissionTabView(true);
        }

        /// <summary>
        /// ミッションのタブ View の お知らせバッジの設定
        /// </summary>
        /// <param name="tabToSet">お知らせバッジを設定したいミッションのタブ</param>
        /// <param name="badge">お知らせバッジの表示非表示</param>
        public void SetTabBadge(MissionTabType tabToSet, bool badge)
        {
            // The tab value is the array index, so MissionEvent sets the badge on element 2.
            this.missionTabViews[(int)tabToSet].SetNoticeBadge(badge);
        }
    }
}
