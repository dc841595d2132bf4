/*
 * A button that holds no state of its own. When executed with the guild box gacha event handler,
 * it forwards the click to OnGachaContentListButtonClick, so the whole effect is decided by that
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.Model.Common;
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Data.Card;
using Alice.Data.Item;
using RenvaNix.Core;
using Alice.EventHandler.GuildBoxGacha;

namespace Alice.View.GuildBoxGacha
{
    /**
     * @brief ガチャ排出率一覧画面
     * @class GuildBoxGachaContentListButton
     * @extends BaseButton
     */
    public class GuildBoxGachaContentListButton : BaseButton<IGuildBoxGachaEventHandler>
    {
        /**
         * Execute
         * @brief クリック処理
         * @param[in] controller IGuildBoxGachaEventHandler
         */
        public override void Execute (IGuildBoxGachaEventHandler controller)
        {
            controller.OnGachaContentListButtonClick ();
        }
    }
}
