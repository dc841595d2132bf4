/*
 * Holds per-enemy battle values behind plain get/set properties, with no validation.
 */
using UnityEngine;

namespace Alice.View.Common
{
    public class BattleEnemyInfo : MonoBehaviour
    {
        private float typeSize;

        public float TypeSize
        {
            get { return typeSize; }
            set { typeSize = value; }
        }

        private int colorTypeNum;

        public int ColorTypeNum
        {
            get { return colorTypeNum; }
            set { colorTypeNum = value; }
        }

        private int getStamina;

        public int GetStamina
        {
            get { return getStamina; }
            set { getStamina = value; }
        }

        private int getExp;
        public int GetExp
        {
            get { return getExp; }
            set { getExp = value; }
        }

        private int specialPoint;
        public int SpecialPoint
        {
            get { return specialPoint; }
            set { specialPoint = value; }
        }

        private int connectCount;
        public int ConnectCount
        {
            get { return connectCount; }
            set { connectCount = value; }
        }

        // 各ゲージやポイントをリセットする。
        public void ResetPoint()
        {
            // colorTypeNum is not cleared here and keeps its value.
            typeSize = 0;
            getStamina = 0;
            getExp = 0;
            specialPoint = 0;
            connectCount = 0;
        }
    }
}
