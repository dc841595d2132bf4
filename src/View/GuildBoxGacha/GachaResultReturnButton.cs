/*
 * Forwards a press of the gacha result screen's return button to the guild box gacha event
 * handler's result-return callback.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// ガチャ結果画面の戻るボタン
    /// </summary>
    public class GachaResultReturnButton: BaseButton<IGuildBoxGachaEventHandler>
    {
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.OnGachaResultReturnButtonClick();
        }
    }
}
