/*
 * Fills the thread's own post at the top of the reply list from the repository record found by the
 * thread data id. The report button is switched separately, through SetThreadReportButtonActive.
 * When no record matches, Setup returns at once and the texts keep whatever they showed before.
 */
using UnityEngine;
using UnityEngine.UI;
using Aries.Common;
using Alice.Model.Bbs;

namespace Alice.View.Bbs.ReplyList
{
    /// <summary>
    /// The thread's own post at the top of its reply list: author, body, date, reply count and
    /// the report button.
    /// </summary>
    public class BbsOneThreadCommentViewList : MonoBehaviour
    {
        /// <summary>
        /// Month, day, hour and minute are zero-padded, and the hour runs from 00 to 23.
        /// </summary>
        private const string dateFormat = "yyyy/MM/dd HH:mm";

        [SerializeField] private Text userNameText;
        [SerializeField] private Text descriptionText;
        [SerializeField] private Text createdTimeText;
        [SerializeField] private Text replyCountText;
        [SerializeField] private GameObject threadReportButton;

        public void Setup(int bbsThreadDataId)
        {
            var bbsThreadModel = AriesSingleton<BbsThreadRepository>.Instance.GetByBbsThreadDataId(bbsThreadDataId);
            if (bbsThreadModel == null)
            {
                return;
            }
            userNameText.text = bbsThreadModel.UserName;
            descriptionText.text = bbsThreadModel.Description;
            createdTimeText.text = bbsThreadModel.CreatedTime.ToString(dateFormat);
            // The reply count text may be unset in the prefab. "#,0" groups thousands, so 12345
            // shows as "12,345" with the current culture's separator.
            if (replyCountText != null)
            {
                replyCountText.text = bbsThreadModel.ReplyCount.ToString("#,0");
            }
        }

        public void SetThreadReportButtonActive(bool isActive)
        {
            // If no report button is assigned, the call has no effect.
            if (threadReportButton != null)
            {
                threadReportButton.SetActive(isActive);
            }
        }
    }
}
