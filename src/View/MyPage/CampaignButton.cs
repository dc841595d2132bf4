/*
 * A my-page button that tells the page's handler about a campaign button click when pressed.
 */
using Alice.EventHandler.MyPage;
using Alice.View.Common;

namespace Alice.View.MyPage
{
    public class CampaignButton : BaseButton<IMyPageEventHandler>
    {
        public override void Execute(IMyPageEventHandler controller)
        {
            controller.OnCamPaignButtonClicked();
        }
    }
}
