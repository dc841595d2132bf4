/*
 * Builds a row of page-indicator icons from a prefab and lights exactly one, moving it left or
 * right with wrap-around. Init must run before SetUI because it creates the list and sets the
 * index range. GachaPickupView passes its last pickup index, which gives one icon per pickup.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupTransitionIconsView : MonoBehaviour
    {
        [SerializeField] private GachaPickupTransitionIconView gachaPickupTransitionIconViewPrefab;
        
        //すべてのアイコン
        private List<GachaPickupTransitionIconView> gachaPickupTransitionIconViews;
        private int lastIndex;
        //現在着いているアイコン
        private int currentIndex;

        private void SetAll( bool isOnState )
        {
            foreach ( var icon in gachaPickupTransitionIconViews)
            {
                icon.SetState( isOnState );
            }
        }

        public void Init( int pickupNum )
        {
            if(ReferenceEquals(gachaPickupTransitionIconViews, null))
            { 
                gachaPickupTransitionIconViews = new List<GachaPickupTransitionIconView>();
            }

            // The bound is inclusive, so pickupNum 2 makes 3 icons. Calling Init again adds icons
            // to the existing list instead of replacing it.
            for ( int i = 0; i <= pickupNum; i++ )
            {
                var gachaPickupTransitionIconView = Instantiate( gachaPickupTransitionIconViewPrefab );
                // false keeps the icon's local layout values instead of keeping its world position
                // under the new parent.
                gachaPickupTransitionIconView.transform.SetParent( transform, false );
                gachaPickupTransitionIconView.gameObject.SetActive( true );
                gachaPickupTransitionIconViews.Add( gachaPickupTransitionIconView );
            }

            SetAll( false );
            
            gachaPickupTransitionIconViews[0].SetState( true );
            currentIndex = 0;
            lastIndex = gachaPickupTransitionIconViews.Count - 1;
        }

        public void SetUI( bool isLeft )
        {
            SetAll( false );

            // With lastIndex 2, left from 0 wraps to 2 and right from 2 wraps to 0, the same
            // stepping that GachaPickupView uses for its index.
            if ( isLeft )
            {
                currentIndex--;

                if ( currentIndex < 0 )
                {
                    currentIndex = lastIndex;
                }
            }
            else
            {
                currentIndex++;

                if ( currentIndex > lastIndex )
                {
                    currentIndex = 0;
                }
            }
            
            currentIndex = Mathf.Clamp(currentIndex, 0, lastIndex);
            gachaPickupTransitionIconViews[currentIndex].SetState( true );
        }
    }
}
