/*
 * An auto-mode button with a one-second cooldown. Execute ignores clicks while the Button is not
 * interactable or the cooldown is running. Otherwise it starts the cooldown and asks the handler
 * to change AI mode, and Update counts the cooldown down. toggle changes the sprite and effect
 * frame, either to a given state or by flipping the current one.
 */
using Alice.EventHandler.QuestBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{
    public class QuestBattleAiModeChangeButtonView : BaseButton<IQuestBattleUiEventHandler>
    {
        [SerializeField]
        private Image buttonTarget;

        [SerializeField]
        private Sprite onImageSprite;

        [SerializeField]
        private Sprite offImageSprite;

        [SerializeField]
        private GameObject effectFrame;

        /// <summary>
        /// active is stored inverted: it is false while the on sprite shows and true while the off
        /// sprite shows. So toggle() with no argument switches to on when active is true.
        /// </summary>
        private bool active;
        private Color startColor;

        private bool buttonEnable = true;
        private float coolTime = 1.0f;
        private float coolTimeCheck = 0.0f;

        void Start()
        {

        }
	
        void Update()
        {
            if (!this.buttonEnable)
            {
                if (this.coolTimeCheck > 0)
                {
                    // With coolTime 1, the button reopens on the first frame once coolTimeCheck
                    // has dropped to zero or below, which is after at least a second.
                    this.coolTimeCheck -= Time.deltaTime;
                }
                else
                {
                    this.buttonEnable = true;
                    this.coolTimeCheck = 0;
                }
            }
        }

        public void toggle(bool? toggleSwitch = null)
        {
            if (toggleSwitch != null)
            {
                if ((bool) toggleSwitch)
                {
                    this.buttonTarget.sprite = this.onImageSprite;
                    this.effectFrame.SetActive(true);
                    this.active = false;
                }
                else
                {
                    this.buttonTarget.sprite = this.offImageSprite;
                    this.effectFrame.SetActive(false);
                    this.active = true;
                }
            }
            else if (this.active)
            {
                this.buttonTarget.sprite = this.onImageSprite;
                this.effectFrame.SetActive(true);
                this.active = false;
            }
            else
            {
                this.buttonTarget.sprite = this.offImageSprite;
                this.effectFrame.SetActive(false);
                this.active = true;
            }
            // !active is the displayed state: true while the on sprite and effect frame are
            // showing.
            Debug.LogWarning("Auto Execute :: " + !this.active);
        }

        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            // A non-interactable Button blocks the click without starting the cooldown.
            if (!this.GetComponent<Button>().interactable)
            {
                return;
            }
            if (this.buttonEnable)
            {
                this.buttonEnable = false;
                this.coolTimeCheck = this.coolTime;
                controller.OnClickChangeAiMode();
            }
        }
    }
}
