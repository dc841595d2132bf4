/*
 * A click on this button asks the friend select event handler to open the sort setting popup.
 */
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
    public class ShowSortSettingPopupButton : BaseButton<IQuestFriendSelectEventHandller>
    {
        public override void Execute(IQuestFriendSelectEventHandller controller)
        {
            controller.OnClickShowSortSettingPopupButton();
        }
    }
}
