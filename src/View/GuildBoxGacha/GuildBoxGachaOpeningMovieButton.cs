/*
 * A stateless button whose Execute passes the click straight to the handler's
 * OnGuildBoxGachaOpeningMovieClick. What the click does is decided by the
 * IGuildBoxGachaEventHandler implementation.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.EventHandler.GuildBoxGacha;

namespace Alice.View.GuildBoxGacha
{
    /**
     * @brief ガチャオープニングムービー再生ボタンクラス
     * @class GuildBoxGachaOpeningMovieButton
     * @extends BaseButton
     */
    public class GuildBoxGachaOpeningMovieButton : BaseButton<IGuildBoxGachaEventHandler>
    {
        /**
         * @brief クリック処理
         * @param[in] controller IGuildBoxGachaEventHandler
         */
        public override void Execute (IGuildBoxGachaEventHandler controller)
        {
            controller.OnGuildBoxGachaOpeningMovieClick();
        }
    }
}
