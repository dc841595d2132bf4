/*
 * Shows one evolution material's name in a text field. A null or empty name logs an error and
 * leaves the previous text in place.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    /// <summary>
    /// Name of one evolution material.
    /// </summary>
    public class MaterialItemName : MonoBehaviour
    {
        [SerializeField]
        private Text materialItemNameValueText;

        public void SetMaterialItemNameValueView(string materialItemNameValueString)
        {
            if (string.IsNullOrEmpty(materialItemNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            materialItemNameValueText.text = materialItemNameValueString;
        }
    }
}
