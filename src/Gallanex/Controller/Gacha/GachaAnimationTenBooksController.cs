using UnityEngine;

namespace Gallanex.Controller.Gacha
{
    /// <summary>
    /// Drives the animation of ten books being summoned from the gacha.
    /// </summary>
    /// <remarks>
    /// ガチャの10冊の本のアニメーションを制御する.
    /// </remarks>
    [RequireComponent(typeof(Animator))]
    public class GachaAnimationTenBooksController : MonoBehaviour
    {

        /// <summary>
        /// Name of the Animator state that opens ten books.
        /// </summary>
        /// <remarks>
        /// 10冊の本を開くステートの名前.
        /// </remarks>
        const string OpenOneBookAnimatorStateName = "OpenTenBooks";

        /// <summary>
        /// Name of the Animator state that releases ten books.
        /// </summary>
        /// <remarks>
        /// 10冊の本を解放するステートの名前.
        /// </remarks>
        const string ReleaseOneBookAnimatorStateName = "ReleaseTenBooks";

        /// <summary>
        /// Name of the Animator state for ten books with a rare one.
        /// </summary>
        /// <remarks>
        /// レアを含む10冊の本のステートの名前.
        /// </remarks>
        const string OneRareBookAnimatorStateName = "TenRareBooks";

        /// <summary>
        /// Name of the Animator state that closes ten books.
        /// </summary>
        /// <remarks>
        /// 10冊の本を閉じるステートの名前.
        /// </remarks>
        const string CloseOneBookAnimatorStateName = "CloseTenBooks";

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
        /// このコンポーネントで使うアニメーター.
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
            // This uses the same "IsRelease" and "IsRare" parameter names as the one-book
            // controller, so this Animator Controller must define both bools too. They are read
            // only once, here, so later changes to the fields do not reach the Animator.
            animator.SetBool(IsReleaseAnimatorVariableName, isRelease);
            // Both flags are set before the Animator's first update, so a transition on either one
            // sees the two values together.
            animator.SetBool(IsRareAnimatorVariableName, isRare);
        }
    }
}
