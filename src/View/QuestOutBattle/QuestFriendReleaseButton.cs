/*
 * Holds the id given to SetUserId and passes it to the relationship handler's OnClickRelease on
 * click; until SetUserId is called, the id is 0.
 */
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Unblocks the player of a post-quest row.
    /// </summary>
    public class QuestFriendReleaseButton : BaseButton<IQuestRelationshipButtonEventHandller>
    {
        private int userId;

        public void SetUserId(int userId)
        {
            this.userId = userId;
        }

        public override void Execute(IQuestRelationshipButtonEventHandller controller)
        {
            controller.OnClickRelease(userId);
        }
    }
}
