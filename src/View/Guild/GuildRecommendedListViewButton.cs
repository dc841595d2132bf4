using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    /// <summary>
    /// 推薦ギルド一覧検索ボタンコントローラクラス
    /// </summary>
    public class GuildRecommendedListViewButton : BaseButton<IGuildSearchEventHandler>
    {
        /// <summary>
        /// ボタンが押された時、ボタンコントローラーのメソッドが実行されます。
        /// </summary>
        /// <param name="controller">イベント発火先コントローラー</param>
        public override void Execute(IGuildSearchEventHandler controller)
        {
            // 推薦ギルド一覧ボタンを押下したので推薦ギルド一覧を表示します。
            controller.OnClickShowRecommendListButton();
        }
    }
}
