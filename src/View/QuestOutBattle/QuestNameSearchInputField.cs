/*
 * When editing of the name search field ends, passes the entered text to the friend select
 * handler's OnEndEditNameSearchInputField.
 */
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
    public class QuestNameSearchInputField : BaseInputField<IQuestFriendSelectEventHandller>
    {
        public override void ExecuteEndEdit(IQuestFriendSelectEventHandller controller, string inputFieldText)
        {
            controller.OnEndEditNameSearchInputField(inputFieldText);
        }
    }
}
