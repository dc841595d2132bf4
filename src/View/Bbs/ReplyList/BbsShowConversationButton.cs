/*
 * Button that holds an id and a number from SetUp and passes both to OnShowConversation when
 * executed. Both values are 0 until SetUp is called.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.Bbs;

namespace Alice.View.Bbs.ReplyList
{
    public class BbsShowConversationButton : BaseButton<IBbsShowConversationEventHandler>
    {
        private int id;
        private int number;
        
        public void SetUp(int id, int number)
        {
            this.id = id;
            this.number = number;
        }

        public override void Execute(IBbsShowConversationEventHandler controller)
        {
            controller.OnShowConversation(this.id, this.number);
        }
    }
}
