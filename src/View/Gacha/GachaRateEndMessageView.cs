/*
 * Places the closing notice text at the end of the rate list's content. SetUI first appends a copy
 * of the end separator under parentObject, then moves this view under the same parent and sets the
 * notice text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    public class GachaRateEndMessageView : MonoBehaviour
    {
        [SerializeField]
        Text noticeText = null;

        [SerializeField]
        GameObject endSeparatorObject = null;

        [SerializeField]
        RectTransform parentObject = null;

        public void SetUI(string noticeStr)
        {
            // The separator is parented before this view is moved there, and this order matters.
            GenerateSeparator();

            transform.SetParent(parentObject, false);
            noticeText.text = noticeStr;
        }

        private void GenerateSeparator()
        {
            // A copy is made each time SetUI runs, so calling it twice adds two separators.
            var separator = GameObject.Instantiate(endSeparatorObject);
            separator.gameObject.SetActive(false);
            separator.transform.SetParent(parentObject, false);
            separator.gameObject.SetActive(true);
        }
    }
}
