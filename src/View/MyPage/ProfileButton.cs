/*
 * Passes a profile-button click to the IMyPageEventHandler's OnProfileButtonClicked, leaving the
 * response entirely to the handler it is given.
 */
using Alice.EventHandler.MyPage;
using Alice.View.Common;

namespace Alice.View.MyPage
{
    /// <summary>
    /// プロフィールボタンクラス
    /// </summary>
    public class ProfileButton : BaseButton<IMyPageEventHandler>
    {
        /// <summary>
        /// ハンドラに処理を依頼
        /// </summary>
        /// <param name="controller">イベントハンドラ</param>
        public override void Execute(IMyPageEventHandler controller)
        {
            controller.OnProfileButtonClicked();
        }
    }
}
