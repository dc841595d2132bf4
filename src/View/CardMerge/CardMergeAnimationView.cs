/*
 * Holds the animators and card objects used by the merge animation, plus the animator state names
 * for the material and base card start steps; this class defines no behaviour of its own.
 */
using UnityEngine;
using UniRx;
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Model.CardMerge;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.View.Common;


namespace Alice.View.CardMerge
{
    public class CardMergeAnimationView : MonoBehaviour
    {
        /// <summary>
        /// These strings must match the state names in the animator controller exactly.
        /// </summary>
        public const string MaterialCradAnimationStartStateName = "MaterialCradAnimationStart";
        public const string BaseCradAnimationStartStateName = "BaseCradAnimationStart";

		//合成演出

		[SerializeField, Header("素材装備アニメーター")] private Animator refCardMergeMaterialAnimator;
		[SerializeField, Header("合成アニメーター")] private Animator refCardMergeBaseAnimator;
		[SerializeField, Header("合成結果アニメーター")] private Animator refCardMergeEffectAnimator;

		[SerializeField, Header("素材装備")] private GameObject[] cardPartsList;
		[SerializeField, Header("ベース装備")] private GameObject baseCardImage;
		[SerializeField, Header("合成結果")] private GameObject resultParts;
 
    }
}
