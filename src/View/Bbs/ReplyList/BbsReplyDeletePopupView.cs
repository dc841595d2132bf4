/*
 * Delete confirmation popup; SetData writes the reply id into its delete button, which then passes
 * it to OnDeleteReply.
 */
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Bbs.ReplyList
{
    /// <summary>
    /// 削除用ポップアップ
    /// </summary>
    public class BbsReplyDeletePopupView : PopupView
    {
        [SerializeField]
        private BbsDeleteReplyButton bbsDeleteReplyButton;

        public void SetData(int id)
        {
            this.bbsDeleteReplyButton.Id = id;
        }
    }
}
