/*
 * Shows a series' name, detail text and protector names in Text fields set in the inspector. The
 * name and detail setters log an error and keep the old text when given null or empty input.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardDetail
{
    public class SeriesParts : MonoBehaviour
    {
        [SerializeField]
        private Text seriesNameValueText;
        
        [SerializeField]
        private Image[] seriesProtectorIconImageList;

        [SerializeField]
        private Text[] seriesProtectorNameValueTextList;
        
        [SerializeField]
        private Text seriesDetailValueText;
        
        public void SetSeriesNameValueText(string seriesNameValueString)
        {
            if (string.IsNullOrEmpty(seriesNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            seriesNameValueText.text = seriesNameValueString;
        }
        
        public void SetSeriesDetailValueText(string seriesDetailValueString)
        {
            if (string.IsNullOrEmpty(seriesDetailValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            seriesDetailValueText.text = seriesDetailValueString;
        }

        public void SetSeriesProtectorName(int seriesProtectorIconImageNum, bool isGetSeriesProtector, string seriesProtectorNameValueString)
        {
            // The index selects an entry of the name text array and must be within its bounds, or
            // the array access throws.
            seriesProtectorNameValueTextList[seriesProtectorIconImageNum].text = seriesProtectorNameValueString;
        }
    }
}
