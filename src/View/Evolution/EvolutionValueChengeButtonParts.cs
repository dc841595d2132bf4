/*
 * Keeps the before/after view switch buttons in a consistent state: one flag shows the active and
 * inactive button images that match it. It holds no state of its own beyond the four linked
 * GameObjects.
 */
using UnityEngine;

namespace Alice.View.Evolution
{
    public class EvolutionValueChengeButtonParts : MonoBehaviour
    {
        [Header("進化前後表示切り替えボタン")]
        [SerializeField] private GameObject evolutionValueChangeAfterOnButton;
        [SerializeField] private GameObject evolutionValueChangeAfterOffButton;
        [SerializeField] private GameObject evolutionValueChangeBeforeOnButton;
        [SerializeField] private GameObject evolutionValueChangeBeforeOffButton;

        /// <summary>
        /// Exactly two of the four objects end up active. isAfter true shows AfterOn and BeforeOff;
        /// false shows BeforeOn and AfterOff. This way each side always shows either its on or its
        /// off image, never both.
        /// </summary>
        public void SetEvolutionValueChangeButton(bool isAfter)
        {
            evolutionValueChangeAfterOnButton.SetActive(isAfter);
            evolutionValueChangeBeforeOnButton.SetActive(!isAfter);
            evolutionValueChangeAfterOffButton.SetActive(!isAfter);
            evolutionValueChangeBeforeOffButton.SetActive(isAfter);
        }
    }
}
