using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    /// <summary>
    /// 加入申請一覧検索ボタンコントローラクラス
    /// </summary>
    public class GuildJoinRequestListViewButton : BaseButton<IGuildSearchEventHandler>
    {
        /// <summary>
        /// ボタンが押された時、ボタンコントローラーのメソッドが実行されます。
        /// </summary>
        /// <param name="controller">イベント発火先コントローラー</param>
        public override void Execute(IGuildSearchEventHandler controller)
        {
            // 加入申請一覧ボタンを押下したので加入申請一覧を表示します。
            controller.OnClickShowApplyingGuildButton();
        }
    }
}
