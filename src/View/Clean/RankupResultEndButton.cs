/*
 * A button that, through BaseButton, calls OnClickCleanRankupEnd on the clean UI event handler.
 */
using Alice.EventHandler.Clean;
using Alice.View.Common;

namespace Alice.View.Clean
{
    public class RankupResultEndButton : BaseButton<ICleanUiEventHandler>
    {
        public override void Execute(ICleanUiEventHandler controller)
        {
            controller.OnClickCleanRankupEnd();
        }
    }
}
