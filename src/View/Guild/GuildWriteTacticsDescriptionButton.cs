/*
 * Button that submits the guild tactics description. It reads the text from the enclosing
 * TacticsPostingCommentParts and passes it, with that parts' GameObject, to the tactics
 * description handler.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Guild 
{
    /// <summary>
    /// ギルドで作戦説明文投稿を行うボタンクラス
    /// </summary>
    public class GuildWriteTacticsDescriptionButton : BaseButton<IGuildTacticsDescriptionEventHandler> 
    {

        private TacticsPostingCommentParts tacticsPostingCommentParts;

        private void Awake()
        {
            tacticsPostingCommentParts = GetComponentInParent<TacticsPostingCommentParts>();
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildTacticsDescriptionEventHandler controller)
        {
            // PostingComment falls back to the placeholder text when the field holds only
            // whitespace, so a blank entry submits the placeholder.
            controller.OnClickWriteTacticsDescriptionButton(tacticsPostingCommentParts.PostingComment, tacticsPostingCommentParts.gameObject);
        }
    }
}
