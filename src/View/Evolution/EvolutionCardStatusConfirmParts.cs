/*
 * Switches the card confirmation parts between before and after evolution for name, status, level
 * and cost. Each field pair holds a current object and its after counterpart.
 */
using UnityEngine;

namespace Alice.View.Evolution
{
    public class EvolutionCardStatusConfirmParts : MonoBehaviour
    {
        [SerializeField]
        private GameObject cardNameValueText;

        [SerializeField]
        private GameObject afterCardNameValueText;

        [SerializeField]
        private GameObject statusParts;

        [SerializeField]
        private GameObject afterStatusParts;

        [SerializeField]
        private GameObject levelValue;

        [SerializeField]
        private GameObject afterLevelValue;

        [SerializeField]
        private GameObject cardCostValueText;

        [SerializeField]
        private GameObject afterCardCostlValueText;

        /// <summary>
        /// Every before object gets !isEvolution and every after object gets isEvolution, so
        /// passing true shows only the four after objects.
        /// </summary>
        public void SetEvolutionValueChange(bool isEvolution)
        {
            cardNameValueText.SetActive(!isEvolution);
            afterCardNameValueText.SetActive(isEvolution);
            statusParts.SetActive(!isEvolution);
            afterStatusParts.SetActive(isEvolution);
            levelValue.SetActive(!isEvolution);
            afterLevelValue.SetActive(isEvolution);
            cardCostValueText.SetActive(!isEvolution);
            afterCardCostlValueText.SetActive(isEvolution);
        }

    }
}
