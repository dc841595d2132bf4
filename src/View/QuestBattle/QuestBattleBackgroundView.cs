/*
 * Keeps two background parts leapfrogging while this object scrolls left: each time its x drops
 * another distance below the last threshold, the part left behind jumps ahead.
 */
using UnityEngine;

namespace Alice.View.QuestBattle
{
    /// <summary>
    /// 戦闘画面の背景のPartsが画面外にいかないように、処理を行います
    /// </summary>
    public class QuestBattleBackgroundView : MonoBehaviour
    {
        /// <summary> 切り替える2Dオブジェクト(左) </summary>
        [SerializeField]
        private GameObject backgroundPartsLeft;
        /// <summary> 切り替える2Dオブジェクト(右) </summary>
        [SerializeField]
        private GameObject backgroundPartsRight;
        float distance;
        float targetLocalX;
        float preLocalX;

        GameObject nextMoveObject;

        // Use this for initialization
        void Start()
        {
            distance = backgroundPartsRight.transform.localPosition.x;

            targetLocalX = this.transform.localPosition.x - distance;
            preLocalX = this.transform.localPosition.x;

            nextMoveObject = backgroundPartsLeft;
        }

        // Update is called once per frame
        void Update()
        {
            //動いたら実行
            if (preLocalX != this.transform.localPosition.x)
            {
                Vector3 localPos = this.transform.localPosition;
                if (localPos.x < targetLocalX)
                {
                    targetLocalX = this.transform.localPosition.x - distance;
                    // Example: distance 10 and start x 0 give threshold -10; once x goes below -10
                    // the threshold moves about 10 lower and the part moves right by 20.
                    // Vector3.right times x also sets the part's y and z to 0.
                    nextMoveObject.transform.localPosition = Vector3.right * (nextMoveObject.transform.localPosition.x + distance*2);
                    // Alternation relies on the left part's GameObject being named
                    // BackgroundPartsLeft; any other name sends every move back to the left part.
                    if (nextMoveObject.name == "BackgroundPartsLeft")
                    {
                        nextMoveObject = backgroundPartsRight;
                    }
                    else
                    {
                        nextMoveObject = backgroundPartsLeft;
                    }
                }
            }
            else
            {
                preLocalX = this.transform.localPosition.x;
            }
        }
    }
}
