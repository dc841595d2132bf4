/*
 * Hides the menu button of the title type currently selected and shows the other one, so only the
 * type the user can switch to is offered.
 */
using UnityEngine;
using Alice.Controller.GvgEvent;

namespace Alice.View.GvgEvent
{
    public class GvgEventTitleMenuButtonView : MonoBehaviour
    {
        [SerializeField]
        GameObject totalMenuButton;

        [SerializeField]
        GameObject timeMenuButton;

        public void SetMenuButton(GvgEventTitleType gvgEventTitleType)
        {
            totalMenuButton.SetActive(gvgEventTitleType != GvgEventTitleType.Total);
            timeMenuButton.SetActive(gvgEventTitleType != GvgEventTitleType.Time);
        }
    }
}
