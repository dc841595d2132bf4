/*
 * Forwards a press of the completion popup's OK button to the guild box gacha event handler's
 * complete-popup OK callback.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// 完成ポップアップOKボタン
    /// </summary>
    public class GuildBoxGachaCompletePopupOkButton : BaseButton<IGuildBoxGachaEventHandler>
    {
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.OnGuildBoxGachaCompletePopupOkButtonClick();
        }
    }
}
