/*
 * Switches the title screen between its total and per-time scroll views. SetGvgEventTitleType
 * stores the selected type and activates only the matching view, SetGvgEventTitleView sends a
 * reward list to that view, and ResetScrollViewPosition resets the view named by its argument. The
 * stored type decides where the list goes, so the type must be set before the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Alice.Controller.GvgEvent;
using Alice.Data.GvgEvent;

namespace Alice.View.GvgEvent
{
    public class GvgEventTitleView : MonoBehaviour
    {
        [SerializeField]
        GvgEventTotalTitleScrollView gvgEventTotalTitleScrollView;

        [SerializeField]
        GvgEventTimeTitleScrollView gvgEventTimeTitleScrollView;

        /// <summary>
        /// Read only by SetGvgEventTitleView and written only by SetGvgEventTitleType.
        /// </summary>
        GvgEventTitleType GvgEventTitleType { set; get; }

        public void SetGvgEventTitleType(GvgEventTitleType gvgEventTitleType)
        {
            GvgEventTitleType = gvgEventTitleType;
            // Activating a scroll view runs its OnEnable, which resets its scroll position.
            gvgEventTotalTitleScrollView.gameObject.SetActive(gvgEventTitleType == GvgEventTitleType.Total);
            gvgEventTimeTitleScrollView.gameObject.SetActive(gvgEventTitleType == GvgEventTitleType.Time);
        }

        public void SetGvgEventTitleView(List<GvgUltimateRankingRewardMstList> list)
        {
            // A type that is neither Total nor Time sends the list nowhere.
            if (GvgEventTitleType == GvgEventTitleType.Total)
            {
                gvgEventTotalTitleScrollView.SetData(list);
                gvgEventTotalTitleScrollView.SetScrollView();
            }
            else if (GvgEventTitleType == GvgEventTitleType.Time)
            {
                gvgEventTimeTitleScrollView.SetData(list);
                gvgEventTimeTitleScrollView.SetScrollView();
            }
        }

        public void ResetScrollViewPosition(GvgEventTitleType gvgEventTitleType)
        {
            // Uses the argument rather than the stored type, so either view can be reset whichever
            // one is shown.
            switch (gvgEventTitleType)
            {
                case GvgEventTitleType.Total:
                    gvgEventTotalTitleScrollView.ResetPosition();
                    break;
                case GvgEventTitleType.Time:
                    gvgEventTimeTitleScrollView.ResetPosition();
                    break;
                default:
                    break;
            }
        }
    }
}
