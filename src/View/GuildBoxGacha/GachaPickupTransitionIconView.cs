/*
 * One page-indicator icon with two images; SetState shows exactly one of them, the on image when
 * true and the off image otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupTransitionIconView : MonoBehaviour
    {
        [SerializeField] private Image offStateIconImage;
        [SerializeField] private Image onStateIconImage;

        public void SetState( bool isOnState )
        {
            offStateIconImage.enabled = !isOnState;
            onStateIconImage.enabled = isOnState;
        }
    }
}
