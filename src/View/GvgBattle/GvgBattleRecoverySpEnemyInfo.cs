/*
 * Stores one minor enemy placed in the start effect: its view, size value and the two point
 * amounts set by SetEnemy, plus a sphere collider assigned in the Inspector.
 */
using UnityEngine;
using Alice.View.Character;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// start演出の雑魚配置情報スクリプト
    /// </summary>
    public class GvgBattleRecoverySpEnemyInfo : MonoBehaviour
    {
        private EnemyView enemyView;
        private float typeSize;
        private int spPoint;
        private int specialPoint;

        [SerializeField]
        private SphereCollider sphereCollider;

        public EnemyView EnemyViewInfo
        {
            get { return enemyView; }
        }

        public float TypeSize
        {
            get { return typeSize; }
        }

        public int SpPoint
        {
            get { return this.spPoint; }
        }

        public int SpecialPoint
        {
            get { return this.specialPoint; }
        }

        public SphereCollider SphereColliderInfo
        {
            get { return sphereCollider; }
        }

        public void SetEnemy(EnemyView enemyView, float typeSize, int spPoint, int specialPoint)
        {
            this.enemyView = enemyView;
            this.typeSize = typeSize;
            this.spPoint = spPoint;
            this.specialPoint = specialPoint;
        }

        /// <summary>
        /// Destroys the enemy's GameObject if one is set and zeroes the numbers; the enemyView
        /// reference itself stays assigned. Unity also calls a MonoBehaviour method named Reset in
        /// the editor when the component is added or reset.
        /// </summary>
        public void Reset()
        {
            if (enemyView != null)
            {
                Destroy(this.enemyView.gameObject);
            }

            typeSize = 0;
            spPoint = 0;
            specialPoint = 0;
        }
    }
}
