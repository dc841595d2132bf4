/*
 * Holds the reply form's state. SetUp clears the comment field, shows the thread title and the
 * ">>n" reply target, and keeps the number so GetNumber can return it. The caller reads GetComment
 * and GetNumber when it posts. The open and close handlers only switch the form's root object on
 * or off.
 */
using UnityEngine;
using UnityEngine.UI;
using Aries.Common;
using Alice.Model.Bbs;

namespace Alice.View.Bbs.ReplyList
{
    /// <summary>
    /// Reply form of a bulletin board thread: the comment field, the thread title and, for a
    /// conversation reply, the number of the reply it answers (0 for none).
    /// </summary>
    public class PostingCommentParts : MonoBehaviour
    {
        /// <summary>
        /// With number 12 this gives "&gt;&gt;12".
        /// </summary>
        private const string replyToFormat = ">>{0}";

        [SerializeField] private GameObject postingCommentParts;
        [SerializeField] private InputField postingCommentInputField;
        [SerializeField] private Text threadTitleText;
        [SerializeField] private Text replyToNumberText;

        private int number;

        public void SetUp(int bbsThreadDataId, int number)
        {
            this.number = number;
            // The field is cleared on every SetUp, so a form set up for another thread or reply
            // starts empty.
            postingCommentInputField.text = string.Empty;
            var bbsThreadModel = AriesSingleton<BbsThreadRepository>.Instance.GetByBbsThreadDataId(bbsThreadDataId);
            // A missing title text or an unknown thread id leaves the title as it was.
            if (threadTitleText != null && bbsThreadModel != null)
            {
                threadTitleText.text = bbsThreadModel.Title;
            }
            if (replyToNumberText != null)
            {
                // With number 0 the label is hidden, but its text is still set, to ">>0".
                replyToNumberText.gameObject.SetActive(number != 0);
                replyToNumberText.text = string.Format(replyToFormat, number);
            }
        }

        public string GetComment()
        {
            return postingCommentInputField.text;
        }

        public int GetNumber()
        {
            return number;
        }

        public void OnOpenPostingCommentParts()
        {
            postingCommentParts.SetActive(true);
        }

        public void OnClosePostingCommentParts()
        {
            postingCommentParts.SetActive(false);
        }
    }
}
