/*
 * Shows a number of target markers, both as UI images and as sprite renderers, and can swap the
 * image icon.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.Common
{
    public class BattleCommonTargetMarkerList : MonoBehaviour
    {
        [SerializeField]
        private Image[] targetMarkerListItems;
        [SerializeField]
        private SpriteRenderer[] targetMarkerListSprites;

        /// <summary>
        /// Elements whose index is below count are shown. Count 2 shows the first two of each
        /// array, 0 hides all of them, and a count above the length shows all.
        /// </summary>
        public void SetCount(int count)
        {
            targetMarkerListItems.For((elem, index) =>
                elem.gameObject.SetActive(index < count));
            targetMarkerListSprites.For((elem, index) =>
                elem.gameObject.SetActive(index < count));
        }

        /// <summary>
        /// Only the UI images receive the new sprite. The sprite renderers are left unchanged.
        /// </summary>
        public void SetIcon(Sprite sprite)
        {
            for (int i = 0; i < targetMarkerListItems.Count (); i++)
            {
                targetMarkerListItems[i].sprite = sprite;
            }
        }
    }
}
