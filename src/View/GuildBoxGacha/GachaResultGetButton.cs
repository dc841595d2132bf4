/*
 * Forwards a press of the gacha result screen's get button to the guild box gacha event handler's
 * result-get callback.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// ガチャ結果画面の受け取るボタン
    /// </summary>
    public class GachaResultGetButton: BaseButton<IGuildBoxGachaEventHandler>
    {
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.OnGachaResultGetButtonClick();
        }
    }
}
