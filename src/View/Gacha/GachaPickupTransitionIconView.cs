/*
 * One indicator icon with two images; SetState enables exactly one of them, the on image for true
 * and the off image for false.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    public class GachaPickupTransitionIconView : MonoBehaviour
    {
        [SerializeField]
        private Image offStateIconImage;

        [SerializeField]
        private Image onStateIconImage;

        public void SetState(bool isOnState)
        {
            offStateIconImage.enabled = !isOnState;
            onStateIconImage.enabled = isOnState;
        }
    }
}
