/*
 * Menu button whose Type value, set in the Inspector, is passed to the handler's
 * OnSelectMenuButton in Execute, so the handler tells entries apart only by that value.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    public class QuestSelectMenuButton : BaseButton<IQuestSelectMenuButtonEventHandller>
    {
        public enum Type
        {
            Story,      // ストーリー.
            Event,     // イベントクエスト.
            Unit,       // ユニット.
            UnitSetting,// ユニットセッティング.
            Library,        // 図鑑.ここでは実装してません。.

        }
        [SerializeField] Type type;

        public override void Execute(IQuestSelectMenuButtonEventHandller controller)
        {
            controller.OnSelectMenuButton(type);
        }
    }
}
