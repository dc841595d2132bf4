using UnityEngine;

namespace Gallanex.View.Common
{
    /// <summary>
    /// Component that InfiniteScrollSnapSelector puts on its content object. It hides the pages
    /// while the selector replays a saved page and shows them again afterwards, without changing
    /// the layout.
    /// </summary>
    public class InfiniteScrollSnapHandler : MonoBehaviour
    {
        CanvasGroup canvasGroup;

        CanvasGroup Group
        {
            get
            {
                if (canvasGroup == null)
                {
                    canvasGroup = gameObject.GetComponent<CanvasGroup>();
                    if (canvasGroup == null)
                    {
                        canvasGroup = gameObject.AddComponent<CanvasGroup>();
                    }
                }
                return canvasGroup;
            }
        }

        public void HideAll()
        {
            Group.alpha = 0f;
        }

        public void ShowAll()
        {
            Group.alpha = 1f;
        }
    }
}
