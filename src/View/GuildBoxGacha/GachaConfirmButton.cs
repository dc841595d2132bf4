/*
 * Button that reports a click on the gacha popup's OK button to the guild box gacha handler. It
 * holds no state.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha 
{
    /// <summary>
    /// ガチャポップアップのOkボタン
    /// </summary>
    public class GachaConfirmButton : BaseButton<IGuildBoxGachaEventHandler>
    {
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.OnGachaPopupOkButtonClick();
        }
    }
}
