/*
 * Shows only the GameObject whose array position equals the integer value of the given pickup type
 * and hides the rest. The array must follow that enum's order, and a value past the array's end
 * throws IndexOutOfRangeException.
 */
using UnityEngine;
using static Alice.View.Gacha.GachaPickupView;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupTypeView : MonoBehaviour
    {
        [SerializeField] private GameObject[] gachaMainTypeImages;
        
        public void SetUI( GachaPickupType gachaMainType )
        {
            SetMainTypeUI( gachaMainType );
        }

        private void SetMainTypeUI( GachaPickupType gachaMainType )
        {
            foreach ( var gachaMainTypeImage in gachaMainTypeImages )
            {
                gachaMainTypeImage.SetActive( false );
            }
            
            gachaMainTypeImages[(int)gachaMainType].gameObject.SetActive( true );
        }
    }
}
