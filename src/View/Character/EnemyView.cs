/*
 * Holds Inspector-assigned references for one enemy's display, including markers, animators, Spine
 * components, renderers and a number object, and exposes each through a getter-only property. It
 * has no logic of its own, so each property returns exactly what was serialized, or null if the
 * field was left unassigned.
 */
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Character
{
    /// <summary>
    /// エネミーデータビュー
    /// </summary>
    public class EnemyView : MonoBehaviour
    {
        [SerializeField]
        private GameObject selected;
        /// <summary>
        /// With getters only, other code can read this reference but cannot replace it at run time.
        /// </summary>
        public GameObject Selected {
            get
            {
                return selected;
            }
        }

        [SerializeField]
        private GameObject motionPos;
        public GameObject MotionPos
        {
            get
            {
                return motionPos;
            }
        }

        [SerializeField]
        private LineRenderer line;
        public LineRenderer Line
        {
            get
            {
                return line;
            }
        }

        /// <summary>
        /// This Animator is kept separate from spineAnimator below, and callers pick between
        /// EnemyAnimator and EnemySpineAnimator.
        /// </summary>
        [SerializeField]
        private Animator animator;
        public Animator EnemyAnimator
        {
            get
            {
                return animator;
            }
        }

        [SerializeField]
        private SpineEnemy spineEnemy;
        public SpineEnemy EnemySpineEnemy
        {
            get
            {
                return spineEnemy;
            }
        }

        [SerializeField]
        private Animator spineAnimator;
        public Animator EnemySpineAnimator
        {
            get
            {
                return spineAnimator;
            }
        }

        [SerializeField]
        private MeshRenderer meshRenderer;
        public MeshRenderer EnemyMeshRenderer
        {
            get
            {
                return meshRenderer;
            }
        }
        /// <summary>
        /// Returned unchanged by EnemyMecanimEvents, like every other serialized field here.
        /// </summary>
        [SerializeField]
        private SpineMecanimEventsInRecovery mecanimEvents;
        public SpineMecanimEventsInRecovery EnemyMecanimEvents
        {
            get
            {
                return mecanimEvents;
            }
        }
        [SerializeField]
        private GameObject connectNumber;
        public GameObject EnemyConnectNumber
        {
            get
            {
                return connectNumber;
            }
        }
    }
}
