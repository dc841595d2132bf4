/*
 * Drives the pickup board's animator and passes server data to the main gacha view. InitPickup and
 * InitializeView hand the top response to GachaMainView. InitializeView also records the pickup
 * type that the main view's SetUI returns for the current index. On a flick, the index steps, the
 * main view redraws, the indicator icon moves the same way, and SetPickup fires the animator
 * trigger for the new type. IsTransitionState tells callers whether the animator is in one of the
 * six description states.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Data.GuildBoxGacha;
using Alice.EventHandler.GuildBoxGacha;
using Alice.Model.Card;
using Alice.Net.Http.GuildBoxGacha;
using Alice.View.Common;
using Alice.View.Gacha;
using UnityEngine;

namespace Alice.View.GuildBoxGacha
{    
    /// <summary>
    /// RequireComponent makes Unity add an Animator along with this component, so the fallback in
    /// Start finds one.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class GachaTransitionView : MonoBehaviour
    {
        [SerializeField] private Animator animator;
        private GachaPickupView.GachaPickupType type;
        [SerializeField] private GachaMainView gachaMainPageView;
        //ピックアップ WEAPON<->SPECIALWEAPON
        private string pickupWeaponParameter = "PickupWeaponAppears";
        /// <summary>
        /// Each type has one trigger name for SetTrigger and two state names, a regular one and a
        /// first-time one, that IsTransitionState matches with IsName.
        /// </summary>
        private string pickupWeaponTransition = "GachaBoardWeaponDescription";
        private string pickupWeaponFirstTransition = "GachaBoardWeaponFirstDescription";
        //ピックアップ SPECIALWEAPON<->NIGHTMARE
        private string pickupSpecialWeaponParameter = "PickupSpecialWeaponAppears";
        private string pickupSpecialWeaponTransition = "GachaBoardWeaponDescription_spine";
        private string pickupSpecialWeaponFirstTransition = "GachaBoardWeaponFirstDescription_spine";
        //ピックアップ NIGHTMARE<->WEAPON
        private string pickupNightmareParameter = "PickupNightmareAppears";
        private string pickupNightmareTransition = "GachaBoardNightmareDescription";
        private string pickupNightmareFirstTransition = "GachaBoardNightmareFirstDescription";

        /// <summary>
        /// Write-only, so outside code can set the type that the next SetPickup reads.
        /// </summary>
        public GachaPickupView.GachaPickupType Type { set => type = value; }

        public GachaMainView GachaMainPageView => gachaMainPageView;

        private void Start()
        {
            // ReferenceEquals skips Unity's overloaded null check, so only a truly null reference
            // makes Start look up the Animator.
            if ( ReferenceEquals( null, animator ) ) {
                animator = GetComponent<Animator>();
            }
        }

        public void InitPickup( GetGuildBoxGachaTopRes gachaTopRes )
        {
            gachaMainPageView.Init( gachaTopRes.gachaPickupList );
            gachaMainPageView.SetGuildBoxEventDateTextView( gachaTopRes.gachaInfo.endTime );
        }

        public void InitializeView( GetGuildBoxGachaTopRes gachaTopRes, IEnumerable<CardStoryMstModel> cardStoryMstModelList )
        {
            gachaMainPageView.SetGachaButtonView( gachaTopRes.gachaInfo.itemNum, gachaTopRes.gachaInfo.price, gachaTopRes.necessaryCount );
            gachaMainPageView.SetCommentFrameView( gachaTopRes.gachaLogMessageList );
            gachaMainPageView.SetIsJoinGuildView( gachaTopRes.isJoinGuild );
            // GetCurrentIndex does not step the index, so this shows the pickup already selected,
            // which is 0 right after GachaPickupView.Init.
            type = gachaMainPageView.SetUI( gachaTopRes.gachaPickupList, gachaMainPageView.GachaPickupView.GetCurrentIndex(), cardStoryMstModelList );
        }

        public bool IsTransitionState( AnimatorStateInfo info )
        {
            if ( info.IsName( pickupWeaponTransition ) || info.IsName( pickupWeaponFirstTransition ) ||
                 info.IsName( pickupSpecialWeaponTransition ) || info.IsName( pickupSpecialWeaponFirstTransition ) ||
                 info.IsName( pickupNightmareTransition ) || info.IsName( pickupNightmareFirstTransition ) )
            {
                return true;
            }
            
            return false;
        }

        public void OnGachaPickupViewFlick( bool isLeftFlick, GuildBoxGachaPickupDataRecord[] pickupDataRecord, IEnumerable<CardStoryMstModel> cardStoryMstModelList )
        {
            //次に示すべきガチャピックアップ番号
            var pickupIndex = isLeftFlick ? gachaMainPageView.GachaPickupView.GetPreviousPickupIndex() : gachaMainPageView.GachaPickupView.GetNextPickupIndex();
            
            type = gachaMainPageView.SetUI( pickupDataRecord, pickupIndex, cardStoryMstModelList );

            // The icons keep their own index and move by the same left/right rule, so they stay in
            // step with the pickup index.
            gachaMainPageView.GachaPickupView.GachaPickupTransitionIconsView.SetUI( isLeftFlick );

            SetPickup();
        }

        public void SetPickup()
        {
            switch ( type )
            {
                case GachaPickupView.GachaPickupType.Weapon:
                    animator.SetTrigger( pickupWeaponParameter );
                    break;
                case GachaPickupView.GachaPickupType.SpecialWeapon:
                    animator.SetTrigger( pickupSpecialWeaponParameter );
                    break;
                case GachaPickupView.GachaPickupType.Nightmare:
                    animator.SetTrigger( pickupNightmareParameter );
                    break;
                // None or any other unlisted value fires no trigger, so the board does not
                // animate.
                default:
                    Debug.LogWarning( "不明のガチャピックアップオブジェクトタイプ：" + type.ToString() );
                    break;
            }
        }
        
        public void NextPickup()
        {
            // Only steps the index; nothing is redrawn, no icon moves and no trigger fires.
            GachaMainPageView.GachaPickupView.GetNextPickupIndex();
        }

        public void DisableRarityEffect()
        {
            gachaMainPageView.DisableRarityEffect();
        }

        public void SetAnimator( bool enable )
        {
            animator.enabled = enable;
        }

        public void ReturnToPickup()
        {
            Debug.Log( "ReturnToPickup"  );
        }

        public void ResetAnimator()
        {
            animator.enabled = true;
        }
        
        public void HideSceneMask()
        {
            EventMaskCanvas.Instance.Hide(MaskType.Scene);
        }
    }
}
