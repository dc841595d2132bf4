/*
 * Holds a reply Id given by Setup and passes it to OnShowReply when executed; before Setup the Id
 * is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.EventHandler.Bbs;

namespace Alice.View.Bbs.Common
{
    [RequireComponent(typeof(Image))]
    public class BbsShowReplyButton : BaseButton<IBbsShowReplyEventHandler>
    {
        public int Id{ get; private set; }

        public void Setup(int id)
        {
            this.Id = id;
        }

        public override void Execute(IBbsShowReplyEventHandler controller)
        {
            controller.OnShowReply(this.Id);
        }
    }
}
