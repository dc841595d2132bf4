/*
 * When executed, passes the enclosing search popup's GvG time type and array, style, join and
 * action types, and the popup itself, to the guild search handler as a condition search.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildConditionsSearchButton : BaseButton<IGuildSearchEventHandler>
    {
        private GuildConditionsSearchPopupParts popupView;
        
        /// <summary>
        /// The popup reference comes from this object or an ancestor, looked up once when the
        /// button wakes.
        /// </summary>
        private void Awake()
        {
            popupView = GetComponentInParent<GuildConditionsSearchPopupParts>();
        }
        public override void Execute(IGuildSearchEventHandler controller)
        {
            controller.OnClickSearchByConditionsButton(popupView.GvgTimeType,
                popupView.GvgTimeTypeArray,
                popupView.StyleType,
                popupView.JoinType,
                popupView.ActionType,
                popupView);
        }
    }
}
