/*
 * Button that asks the guild configuration handler to show the GvG push call comment popup. The
 * popup is named by a serialized string that SetPagePopUpName can replace.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド対抗戦プッシュ呼びかけ文章ポップアップ表示ボタンクラス
    /// </summary>
    public class ShowGvgPushCallCommentPopupButton : BaseButton<IGuildConfigurationEventHandler>
    {
        /// <summary>
        /// 表示ポップアップ名
        /// </summary>
        [SerializeField]
        protected string pagePopUpName = null;

        /// <summary>
        /// Execute reads this field at click time, so a call here takes effect on the next click.
        /// </summary>
        public void SetPagePopUpName(string _popupName)
        {
            this.pagePopUpName = _popupName;
        }

        /// <summary>
        /// ボタン押下時の実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildConfigurationEventHandler controller)
        {
            controller.OnClickShowGvgPushCallCommentPopup(pagePopUpName);
        }
    }
}
