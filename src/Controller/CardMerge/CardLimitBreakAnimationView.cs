/*
 * Holds an inspector-assigned icon group, a private Animator and the state name of the limit-break
 * icon animation; no behaviour is defined here.
 */
using UnityEngine;
using Alice.Model.User;

namespace Alice.Controller.CardMerge
{
    public class CardLimitBreakAnimationView : MonoBehaviour
    {
        [SerializeField, Header("点滅対象アイコングループ")]
        private GameObject iconGroup;

        private Animator animator;
        public const string LimitBreakIconAnimationStateName = "LimitBreakIconAnimation";
    }
}
