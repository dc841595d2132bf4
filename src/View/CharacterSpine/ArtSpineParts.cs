/*
 * Holds inspector-assigned references to the parts of one Spine character. Init hides the enemy
 * and own target markers. SetSummon passes the summon flag to the SpineMecanimEvents component,
 * which reads it in its Hit and Active handlers.
 */
using Spine.Unity;
using UnityEngine;

namespace Alice.View.CharacterSpine
{
    /// <summary>
    /// Spine部位への共通情報を注入する
    /// </summary>
    public class ArtSpineParts : MonoBehaviour
    {
        // SpineAnimation
        [SerializeField]
        private GameObject spineCharacter;

        /// <summary>
        /// Exposes the serialized animator read-only, so callers cannot replace the reference.
        /// </summary>
        public Animator SpineAnimator { get { return spineAnimator; } }

        // PlayerSpine
        [SerializeField]
        private Common.SpineEnemy spineEnemy;

        // PlayerSpine
        [SerializeField]
        private Character.SpineMecanimEvents spineMecanim;

        // PlayerSpine
        [SerializeField]
        private Animator spineAnimator;

        // PlayerSpine
        [SerializeField]
        private GameObject enemyTarget;

        // PlayerSpine
        [SerializeField]
        private GameObject ownTarget;

        // PlayerSpine
        [SerializeField]
        private GameObject damagePos;


        public void Init(int colorType)
        {
            enemyTarget.SetActive(false);
            ownTarget.SetActive(false);

        }

        public void SetSummon(bool isSummon)
        {
            // After this is set to true, the mecanim events ignore Hit and Active for this
            // character.
            spineMecanim.isSummon = isSummon;
        }
    }
}
