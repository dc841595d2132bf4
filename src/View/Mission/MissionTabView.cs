using UnityEngine;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッションのタブ
    /// タブの切り替えにおいて、プレイヤーが操作する様子を表現
    /// </summary>
    public class MissionTabView : MonoBehaviour
    {
        /// <summary>
        /// タブがオンになった場合のオブジェクト
        /// </summary>
        [SerializeField]
        private GameObject missionTabOn;

        /// <summary>
        /// タブがオフになった場合のオブジェクト
        /// </summary>
        [SerializeField]
        private GameObject missionTabOff;

        /// <summary>
        /// そのタブに隠されたミッションがあることを通知する
        /// </summary>
        [SerializeField]
        private GameObject noticeBadge;

        /// <summary>
        /// ミッションタブのタイプ
        /// </summary>
        [SerializeField]
        private MissionTabManagerView.MissionTabType missionTabType;

        /// <summary>
        /// ミッションのタブのタイプ
        /// </summary>
        public MissionTabManagerView.MissionTabType MissionTabType
        {
            get
            {
                return this.missionTabType;
            }
        }

        /// <summary>
        /// ミッション画面のタブ表示
        /// </summary>
        /// <param name="enable">オンにしたければ true。オフなら false</param>
        public void SetMissionTabView(bool enable)
        {
            // Exactly one of the on and off objects is active at any time.
            missionTabOn.SetActive(enable);
            missionTabOff.SetActive(!enable);
        }

        /// <summary>
        /// お知らせバッジの表示非表示
        /// お知らせバッジでは、タブに何かアイコンがあることを通知する
        /// </summary>
        /// <param name="enable">表示したければ true。非表示なら false</param>
        public void SetNoticeBadge(bool enable)
        {
            // Only toggles visibility. What counts as notice-worthy is decided by the caller.
            this.noticeBadge.SetActive(enable);
        }
    }
}
