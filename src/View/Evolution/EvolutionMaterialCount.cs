/*
 * Shows the required count of one evolution material in a text field. A negative count logs an
 * error and leaves the previous text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    /// <summary>
    /// Required count of one evolution material.
    /// </summary>
    public class EvolutionMaterialCount : MonoBehaviour
    {
        [SerializeField]
        private Text evolutionMaterialCountValueText;

        public void SetEvolutionMaterialCountValueView(int evolutionMaterialCountValueNum)
        {
            if (evolutionMaterialCountValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // "#,0" groups thousands with no decimals: 1234 shows as "×1,234" where the separator
            // is a comma.
            evolutionMaterialCountValueText.text = "×" + evolutionMaterialCountValueNum.ToString("#,0");
        }
    }
}
