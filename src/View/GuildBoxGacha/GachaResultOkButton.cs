/*
 * Forwards a press of the gacha result screen's OK button to the guild box gacha event handler's
 * result-OK callback.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// ガチャ結果画面のOKボタン
    /// </summary>
    public class GachaResultOkButton: BaseButton<IGuildBoxGachaEventHandler>
    {
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.OnGachaResultOkButtonClick();
        }
    }
}
