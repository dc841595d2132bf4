/*
 * Sets the header label to the text it is given.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    public class GachaRateHeaderView : MonoBehaviour
    {
        [SerializeField]
        Text headerText = null;

        public void SetUI(string text)
        {
            headerText.text = text;
        }
    }
}
