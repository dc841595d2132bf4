using Alice.Model.Help;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Help
{
    /// <summary>
    /// アイテム一覧のアイテムボタンイベント受け取りイベントリスナー
    /// </summary>
    public interface IHelpItemButtonEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// Help項目をクリックしたタイミングで呼ぶ処理
        /// </summary>
        void OnHelpItemButtonClick(HelpMstModel helpMstModel);
    }

}
