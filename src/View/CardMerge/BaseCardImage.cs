/*
 * Displays a base card sprite on an Image whose material receives card shader keywords for the
 * shader type given to Init.
 */
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    public class BaseCardImage : MonoBehaviour
    {

        [SerializeField] private Image baseCardImage;

        private CardShaderType shaderType;
        
        public void Init(CardShaderType shaderType)
        {
            this.shaderType = shaderType;
            // Gives this Image its own copy of the material so keyword changes don't alter the
            // shared one; Init must run before SetBaseCardImage.
            baseCardImage.material = new Material(baseCardImage.material);
        }
        
        public void SetBaseCardImage(Sprite baseCardImageSprite)
        {
            if (baseCardImage == null)
            {
                return;
            }
            baseCardImage.sprite = baseCardImageSprite;
            // Keywords are reapplied on every sprite change, using the stored type.
            CardModel.SetShaderKeywords(baseCardImage.material, shaderType);
        }
    }
}
