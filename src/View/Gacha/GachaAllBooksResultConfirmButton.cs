/*
 * A button that tells the gacha handler the all-books result was confirmed; it sends no data.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.Gacha;

namespace Alice.View.Gacha
{
    public class GachaAllBooksResultConfirmButton : BaseButton<IGachaEventHandler>
    {
        public override void Execute(IGachaEventHandler controller)
        {
            controller.OnGachaAllBooksResultConfirmClick();
        }
    }
}
