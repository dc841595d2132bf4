/*
 * Assigns a given sprite to an inspector-assigned Image, and skips the assignment when no Image is
 * wired in.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardDetail
{
    public class JobCharacterParts : MonoBehaviour
    {
        [SerializeField] private Image jobCharacter;
            
        public void SetJobCharacterImageView(Sprite jobCharacterSprite)
        {
            if (jobCharacter != null)
            {
                jobCharacter.sprite = jobCharacterSprite;
            }
        }
    }
}
