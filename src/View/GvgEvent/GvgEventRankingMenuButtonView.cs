/*
 * Shows the buttons for switching between the overall and the own-guild GvG rankings, hiding the
 * button for the ranking already displayed.
 */
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルドバトル表示切替ボタン
    /// </summary>
    public class GvgEventRankingMenuButtonView : MonoBehaviour
    {
        #region inspector

        /// <summary>
        /// 全体ランキングボタン
        /// </summary>
        [SerializeField]
        private GameObject TopMenuButton;

        /// <summary>
        /// 自ギルドランキングボタン
        /// </summary>
        [SerializeField]
        private GameObject SelfMenuButton;

        #endregion

        /// <summary>
        /// ランキングタイプ
        /// </summary>
        /// <param name="gvgEventRankingType">Gvgランキングタイプ</param>
        public void SetMenuButton(Controller.GvgEvent.GvgEventRankingTypeEnum gvgEventRankingType)
        {
            // With Top, the overall button is hidden and the own-guild button shown, and the
            // reverse with Self. Any other value shows both.
            TopMenuButton.SetActive(gvgEventRankingType != Controller.GvgEvent.GvgEventRankingTypeEnum.Top);
            SelfMenuButton.SetActive(gvgEventRankingType != Controller.GvgEvent.GvgEventRankingTypeEnum.Self);
        }
    }
}
