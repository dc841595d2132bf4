using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    /// <summary>
    /// Title row of the odds popup: the gacha series name.
    /// </summary>
    public class GachaRateTitleView : MonoBehaviour
    {
        [SerializeField]
        Text titleText = null;

        public void SetUI(string title)
        {
            titleText.text = title;
        }
    }
}
