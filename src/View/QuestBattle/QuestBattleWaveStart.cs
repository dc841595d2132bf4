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

        /// <summary>
        /// Both arguments are indexes into numSprite and must be within its length.
        /// </summary>
        public void ChangeWaveInfo(int num1, int num2)
        {
            this.numFront.sprite = this.numSprite[num1];
            this.numBack.sprite = this.numSprite[num2];
        }
    }
}
