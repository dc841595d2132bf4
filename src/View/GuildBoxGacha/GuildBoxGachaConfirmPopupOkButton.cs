/*
 * Forwards a press of the confirmation popup's OK button to the guild box gacha event handler's
 * confirm-popup OK callback.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// 確認ポップアップOKボタン
    /// </summary>
    public class GuildBoxGachaConfirmPopupOkButton : BaseButton<IGuildBoxGachaEventHandler>
    {
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.OnGuildBoxGachaConfirmPopupOkButtonClick();
        }
    }
}
