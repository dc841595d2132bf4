using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Tab buttons of the reward screen (win point, ranking, main battle): the button of the tab
    /// now showing is hidden, so only the others can be chosen.
    /// </summary>
    public class GvgEventRewardMenuButtonView : MonoBehaviour
    {
        /// <summary>
        /// One button per tab, in tab order 0 to 2.
        /// </summary>
        [SerializeField]
        GameObject[] menuButtonList;

        public void SetMenuButton(int gvgEventRewardType)
        {
            for (int i = 0; i < menuButtonList.Length; i++)
            {
                menuButtonList[i].SetActive(i != gvgEventRewardType);
            }
        }
    }
}
