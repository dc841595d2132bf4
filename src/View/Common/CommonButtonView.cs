/*
 * Switches a button between enabled and disabled looks. SetState toggles the Button's enabled and
 * interactable flags together, swaps the image and optional label colors from ViewDefine, and
 * turns the optional ButtonAnimationTrigger on or off. Missing Button and Image references are
 * filled from this object's own components.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Alice.Config;

namespace Alice.View.Common
{
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(Image))]
    public class CommonButtonView : MonoBehaviour
    {
        [SerializeField]
        private Button button;
        [SerializeField]
        private Image buttonImage;
        [SerializeField]
        private Text buttonText;
        [SerializeField]
        private ButtonAnimationTrigger buttonAnimationTrigger;

        void Start()
        {
            // ReferenceEquals checks for a truly unassigned field and bypasses Unity's overloaded
            // null check for destroyed objects.
            if (object.ReferenceEquals(this.button, null))
            {
                this.button = GetComponent<Button>();
            }
            if (object.ReferenceEquals(this.buttonImage, null))
            {
                this.buttonImage = GetComponent<Image>();
            }
        }

        public void SetEnable()
        {
            SetState(true);
        }

        public void SetDisable()
        {
            SetState(false);
        }

        private void SetState(bool enable)
        {
            // Called here so SetEnable or SetDisable works even before Unity has run Start, for
            // example right after instantiation.
            Start();
            this.button.enabled = this.button.interactable = enable;
            this.buttonImage.color = !enable ? ViewDefine.buttonDisableColor : ViewDefine.buttonEnableColor;
            if (!object.ReferenceEquals(null, this.buttonAnimationTrigger))
            {
                this.buttonAnimationTrigger.enabled = enable;
            }
            if (!object.ReferenceEquals(null, this.buttonText))
            {
                this.buttonText.color = !enable ? ViewDefine.buttonLabelDisableColor : ViewDefine.buttonEnableColor;
            }
        }
    }
}
