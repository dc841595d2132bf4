/*
 * Shows the current and total wave numbers by picking sprites from numSprite. Each number is used
 * directly as the index, so sprite n is shown for number n, and both numbers must stay below the
 * array length.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{
    public class QuestBattleWaveStart : MonoBehaviour
    {
        [SerializeField]
        private Image numFront;
        [SerializeField]
        private Image numBack;

        [SerializeField]
        private Sprite[] numSprite;
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void ChangeWaveInfo(int currentWaveNum, int totalWaveNum)
        {
            this.numFront.sprite = this.numSprite[currentWaveNum];
            this.numBack.sprite = this.numSprite[totalWaveNum];
        }
    }
}
