/*
 * Drives the gacha screen animations between the banner page, the pickup page and the result.
 * Three Animator bools request those transitions, and SetAnimator clears all three and stops the
 * pickup timer before setting one. Separate triggers play the pickup description animation for the
 * current pickup type, which comes from the main page view when it initializes or refreshes.
 * ToGachaAnimation and ReturnToPickup switch the Animator and this object off and on around the
 * draw sequence.
 */
using UnityEngine;
using UnityEngine.UI;

using Alice.Config;
using Alice.Data.Gacha;
using Alice.AssetBundle.Card;


using Alice.AssetBundle.Character;
using Alice.EventHandler.Character;
using Alice.Model.Character;
using Alice.Model.Card;
using Alice.Model.Gacha;
using Alice.Net.Http.Gacha;
using Alice.View.Character;
using Alice.View.Common;

using RenvaNix.Core.Common;
using RenvaNix.Util;
using RenvaNix.Model;
using RenvaNix.View;
using Alice.AssetBundle.Common;

using Aries.Common;
using Aries.Coroutines;
using Alice.View.Item;
using Alice.Model.Item;
using Alice.AssetBundle;
using Alice.Manager.AssetBundle;

namespace Alice.View.Gacha
{
	/// <summary>
	/// The attribute guarantees an Animator for Start to fetch when none is assigned in the
	/// inspector.
	/// </summary>
	[RequireComponent(typeof(Animator))]
	public class GachaTransitionView : MonoBehaviour
	{
		public enum GachaTransitionState
		{
			BannerToPickup,
			PickupToBanner,
			PickupToResult
		}

		[SerializeField]
		private Animator animator;

		/// <summary>
		/// Pickup type from the main page view, used to pick which description trigger to fire.
		/// </summary>
		private GachaPickupView.GachaPickupType type;

		public GachaPickupView.GachaPickupType Type
		{
			set
			{
				type = value;
			}
		}

		[SerializeField]
		private GachaTopView gachaTopPageView;

		[SerializeField]
		private GachaMainView gachaMainPageView;

		/// <summary>
		/// Animator bool parameters for the three page transitions; at most one is set true by
		/// SetAnimator.
		/// </summary>
		private string bannerToPickupParameter = "BannerToPickup";

		private string pickupToBannerParameter = "PickupToBanner";

		private string pickupToResultParameter = "PickupToResult";

		/// <summary>
		/// Trigger fired before a pickup changes, so the current description animation restarts.
		/// </summary>
		private string pickupResetParameter = "NextPickup";

		private string pickupWeaponParameter = "PickupWeaponAppears";

		private string pickupSpecialWeaponParameter = "PickupSpecialWeaponAppears";

		private string pickupNightmareParameter = "PickupNightmareAppears";

		/// <summary>
		/// State played directly on layer 0 when returning from the result to the pickup page.
		/// </summary>
		private string pickupState = "ResultToPickupTransition";

		/// <summary>
		/// The "First" triggers are fired by SetFirstPickup and the plain ones by SetPickup.
		/// </summary>
		private string pickupWeaponFirstParameter = "PickupWeaponFirstAppears";

		private string pickupSpecialWeaponFirstParameter = "PickupSpecialWeaponFirstAppears";

		private string pickupNightmareFirstParameter = "PickupNightmareFirstAppears";

		private string pickupToResultTransition = "PickupToResultTransition";

		public string PickupToResultTransition
		{
			get
			{
				return pickupToResultTransition;
			}
		}

		/// <summary>
		/// State names checked by IsTransitionState; the _spine variants belong to the special
		/// weapon type.
		/// </summary>
		private string pickupWeaponTransition = "GachaBoardWeaponDescription";

		private string pickupWeaponFirstTransition = "GachaBoardWeaponFirstDescription";

		private string pickupSpecialWeaponTransition = "GachaBoardWeaponDescription_spine";

		private string pickupSpecialWeaponFirstTransition = "GachaBoardWeaponFirstDescription_spine";

		private string pickupNightmareTransition = "GachaBoardNightmareDescription";

		private string pickupNightmareFirstTransition = "GachaBoardNightmareFirstDescription";

		public GachaTopView GachaTopPageView
		{
			get
			{
				return gachaTopPageView;
			}
		}

		public GachaMainView GachaMainPageView
		{
			get
			{
				return gachaMainPageView;
			}
		}

		// Use this for initialization
		private void Start()
		{
			if (object.ReferenceEquals(null, animator))
			{
				animator = GetComponent<Animator>();
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="gachaModel">ガチャモデル</param>
		public void Initialize(GachaSeriesModel gachaSeriesModel, GachaModel gachaModel, GachaMstContainer gachaMstContainer)
		{
			// The main page view decides the initial pickup type, and it is stored before the
			// banner-to-pickup transition starts.
			type = gachaMainPageView.Initialize(gachaSeriesModel, gachaModel, gachaMstContainer);

			SetAnimator(GachaTransitionState.BannerToPickup);
		}

		/// <summary>
		/// True only when the given state is one of the six pickup description states.
		/// </summary>
		public bool IsTransitionState(AnimatorStateInfo info)
		{
			if (info.IsName(pickupWeaponTransition) ||
			    info.IsName(pickupWeaponFirstTransition) ||
			    info.IsName(pickupSpecialWeaponTransition) ||
			    info.IsName(pickupSpecialWeaponFirstTransition) ||
			    info.IsName(pickupNightmareTransition) ||
			    info.IsName(pickupNightmareFirstTransition))
			{
				return true;
			}
			return false;
		}

		public void OnGachaPickupViewFlick(bool isLeftFlick, GachaModel gachaModel, GachaMstContainer gachaMstContainer)
		{
			// The reset trigger is fired before the pickup changes, so the next description starts
			// from its beginning.
			ResetPickupDescriptionView();

			type = gachaMainPageView.RefreshPickup(isLeftFlick, gachaModel, gachaMstContainer);

            SetPickup();
		}

		public void OnGachaPickupReturnButtonClick()
		{
			gachaTopPageView.Reset();
			// The top page is reset and its content re-enabled before the transition back to the
			// banner begins.
			GachaTopPageView.EnableContent(true);

			SetAnimator(GachaTransitionState.PickupToBanner);
		}

		public void ToGachaAnimation()
		{
			// Stops the Animator and deactivates this object; ReturnToPickup undoes both.
			SetAnimator(false);

			gameObject.SetActive(false);
		}

		/// <summary>
		/// Fires the description trigger for the stored type; an unknown type only logs a warning.
		/// </summary>
		public void SetPickup()
		{
			switch (type)
			{
				case GachaPickupView.GachaPickupType.Weapon:
					animator.SetTrigger(pickupWeaponParameter);
					break;
				case GachaPickupView.GachaPickupType.SpecialWeapon:
					animator.SetTrigger(pickupSpecialWeaponParameter);
					break;
				case GachaPickupView.GachaPickupType.Nightmare:
					animator.SetTrigger(pickupNightmareParameter);
					break;
				default:
                    Debug.LogWarning("不明のガチャピックアップオブジェクトタイプ：" + type.ToString());
					break;
			}
		}

		public void NextPickup()
		{
			ResetPickupDescriptionView();
			// Advances the pickup view's index but does not change the stored type.
			GachaMainPageView.GachaPickupView.GetNextPickupIndex();
		}

		public void SetFirstPickup()
		{
			switch (type)
			{
				case GachaPickupView.GachaPickupType.Weapon:
					animator.SetTrigger(pickupWeaponFirstParameter);
					break;
				case GachaPickupView.GachaPickupType.SpecialWeapon:
					animator.SetTrigger(pickupSpecialWeaponFirstParameter);
					break;
				case GachaPickupView.GachaPickupType.Nightmare:
					animator.SetTrigger(pickupNightmareFirstParameter);
					break;
				default:
                    Debug.LogWarning("不明のガチャピックアップオブジェクトタイプ：" + type.ToString());
					break;
			}
		}

		/// <summary>
		/// アニメーター セット
		/// </summary>
		/// <param name="state">状態</param>
		public void SetAnimator(GachaTransitionState state)
		{
			// Every transition first clears all three bools, re-enables the Animator and stops the
			// pickup timer.
			ResetAnimator();
			gachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

			// A value outside the three cases sets no bool, leaving all of them cleared.
			switch (state)
			{
				case GachaTransitionState.BannerToPickup:
					animator.SetBool(bannerToPickupParameter, true);
					break;
				case GachaTransitionState.PickupToBanner:
					animator.SetBool(pickupToBannerParameter, true);
					break;
				case GachaTransitionState.PickupToResult:
					animator.SetBool(pickupToResultParameter, true);
					break;
			}
		}

		public void DisableRarityEffect()
		{
			gachaMainPageView.DisableRarityEffect();

			// The limited button view may be absent, so it is disabled only when present.
			if(gachaMainPageView.GachaButtonView.GachaLimitedButtonView != null)
			{
				gachaMainPageView.GachaButtonView.GachaLimitedButtonView.SetDisable();
			}
		}

		public void DisableSpine()
		{
			gachaMainPageView.DisableSpine();
		}

		/// <summary>
		/// アニメーター 有効/無効
		/// </summary>
		/// <param name="enable">有効/無効</param>
		public void SetAnimator(bool enable)
		{
			animator.enabled = enable;
		}

		public void ReturnToPickup()
		{
			SetAnimator(true);

			gameObject.SetActive(true);

			animator.enabled = true;
			// Jumps straight to the return-to-pickup state on layer 0 instead of waiting for a
			// parameter-driven transition.
			animator.Play(pickupState, 0);
		}

		/// <summary>
		/// アニメーター 初期化
		/// </summary>
		public void ResetAnimator()
		{
			animator.SetBool(pickupToBannerParameter, false);
			animator.SetBool(bannerToPickupParameter, false);
			animator.SetBool(pickupToResultParameter, false);
			// Also re-enables the Animator, so a following SetBool takes effect after
			// ToGachaAnimation disabled it.
			animator.enabled = true;
		}

		public void ResetPickupDescriptionView()
		{
			animator.SetTrigger(pickupResetParameter);
		}

		/// <summary>
		/// アニメーター vs状態 初期化
		/// </summary>
		/// <param name="state">状態</param>
		public void ResetAnAnimatorState(GachaTransitionState state)
		{
			switch (state)
			{
				case GachaTransitionState.BannerToPickup:
					animator.SetBool(bannerToPickupParameter, false);
					break;
				case GachaTransitionState.PickupToBanner:
					animator.SetBool(pickupToBannerParameter, false);
					break;
				case GachaTransitionState.PickupToResult:
					animator.SetBool(pickupToResultParameter, false);
					break;
			}
		}

		public void HideSceneMask()
		{
			// Hides the scene-level mask on the shared event mask canvas.
			EventMaskCanvas.Instance.Hide(MaskType.Scene);
		}
	}
}
