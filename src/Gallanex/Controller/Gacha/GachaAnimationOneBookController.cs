using UnityEngine;

namespace Gallanex.Controller.Gacha
{
    /// <summary>
    /// Drives the animation of one book being summoned from the gacha.
    /// </summary>
    /// <remarks>
    /// ガチャの1冊の本のアニメーションを制御する.
    /// </remarks>
    [RequireComponent(typeof(Animator))]
    public class GachaAnimationOneBookController : MonoBehaviour
    {

        /// <summary>
        /// Name of the Animator state that opens one book.
        /// </summary>
        /// <remarks>
        /// 1冊の本を開くステートの名前.
        /// </remarks>
        const string OpenOneBookAnimatorStateName = "OpenOneBook";

        /// <summary>
        /// Name of the Animator state that releases one book.
        /// </summary>
        /// <remarks>
        /// 1冊の本を解放するステートの名前.
        /// </remarks>
        const string ReleaseOneBookAnimatorStateName = "ReleaseOneBook";

        /// <summary>
        /// Name of the Animator state for one rare book.
        /// </summary>
        /// <remarks>
        /// 1冊のレアの本のステートの名前.
        /// </remarks>
        const string OneRareBookAnimatorStateName = "OneRareBook";

        /// <summary>
        /// Name of the Animator state that closes one book.
        /// </summary>
        /// <remarks>
        /// 1冊の本を閉じるステートの名前.
        /// </remarks>
        const string CloseOneBookAnimatorStateName = "CloseOneBook";

        /// <summary>
        /// Name of the Animator parameter for the release flag.
        /// </summary>
        /// <remarks>
        /// 解放フラグのAnimatorパラメータの名前.
        /// </remarks>
        const string IsReleaseAnimatorVariableName = "IsRelease";

        /// <summary>
        /// Name of the Animator parameter for the rare flag.
        /// </summary>
        /// <remarks>
        /// レアフラグのAnimatorパラメータの名前.
        /// </remarks>
        const string IsRareAnimatorVariableName = "IsRare";

        /// <summary>
        /// Flag of Releasing
        /// </summary>
        /// <remarks>
        /// 解放のフラグ.
        /// </remarks>
        [SerializeField, Header("解放のフラッグ")]
        private bool isRelease;

        /// <summary>
        /// Flag to tell you if it's a rare book or not.
        /// </summary>
        /// <remarks>
        /// レアの本かどうかを表すフラグ.
        /// </remarks>
        [SerializeField, Header("レアのフラッグ")]
        private bool isRare;

        /// <summary>
        /// Animator used by this component.
        /// </summary>
        /// <remarks>
        /// このコンポーネントが使うアニメータ。
        /// </remarks>
        private Animator animator;



        /// <summary>
        /// Initialize.
        /// </summary>
        /// <remarks>
        /// 初期化を行う.
        /// </remarks>
        void Awake()
        {
            // Awake runs before Start, so the Animator is cached before Start uses it.
            // RequireComponent keeps an Animator on this object, so this lookup does not come back
            // empty.
            animator = GetComponent<Animator>();
        }

        /// <summary>
        /// Passes the release and rare flags to the Animator.
        /// </summary>
        /// <remarks>
        /// 解放とレアのフラグをAnimatorに設定する.
        /// </remarks>
        void Start()
        {
            // The flags are read only once, here, before the Animator's first update. Changing
            // isRelease or isRare later does not reach the Animator. The parameter names must
            // match the Animator Controller exactly, case included, or Unity skips the call with a
            // warning.
            animator.SetBool(IsReleaseAnimatorVariableName, isRelease);
            // Both flags are set in the same Start, before any transition is checked, so the order
            // of these two calls does not matter.
            animator.SetBool(IsRareAnimatorVariableName, isRare);
        }
    }
}
