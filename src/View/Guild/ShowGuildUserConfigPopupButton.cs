/*
 * Button that asks the guild user config handler to show the guild battle user settings popup. It
 * carries no state or arguments.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild 
{
    /// <summary>
    /// ギルド対抗戦ユーザー設定ポップアップ表示ボタンクラス
    /// </summary>
    public class ShowGuildUserConfigPopupButton :  BaseButton<IGuildUserConfigEventHandler>
    {
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildUserConfigEventHandler controller)
        {
            controller.OnClickShowGuildUserConfigPopup();
        }
    }
}
