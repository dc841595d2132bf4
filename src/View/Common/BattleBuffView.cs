/*
 * Swaps one Image's sprite to show a buff level, a debuff level or no effect. buffValue indexes
 * directly into the buffUp or buffDown array, so it must be below that array's length.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
    public class BattleBuffView : MonoBehaviour
    {
        [SerializeField]
        private Image buffImage;

        [SerializeField]
        private Sprite noAffect;

        [SerializeField]
        private Sprite[] buffUp;

        [SerializeField]
        private Sprite[] buffDown;
        
        public Image BuffImage
        {
            get { return this.buffImage; }
        }

        public void SetBuffSprite(int buffValue)
        {
            this.buffImage.sprite = this.buffUp[buffValue];
        }

        public void SetDebuffSprite(int buffValue)
        {
            this.buffImage.sprite = this.buffDown[buffValue];
        }

        public void SetNoAffectSprite()
        {
            this.buffImage.sprite = this.noAffect;
        }
    }
}
