/*
 * Drives the confirm area of the limit break screen. It shows the one card type object that
 * matches the card. It sets the button's interactable state and its tint together, and it fires
 * the limit break trigger on the animator.
 */
using Alice.Config;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.LimitBreak
{
    /// <summary>
    /// 限界突破の確認欄：カード種別の表示、限界突破ボタンの有効・無効、実行時の演出
    /// </summary>
    public class LimitBreakConfirmView : MonoBehaviour
    {
        /// <summary>
        /// Trigger name that Animation sends to the animator.
        /// </summary>
        private const string animationTriggerName = "LimitBreak";

        /// <summary>
        /// カード種別ごとの表示（添字は CardType の値）
        /// </summary>
        [SerializeField]
        private GameObject[] cardTypeViewList;

        [SerializeField]
        private Button limitBreakButton;

        [SerializeField]
        private Image limitBreakButtonImage;

        [SerializeField]
        private Animator animator;

        public void Initialize(CardType cardType)
        {
            // With no list assigned, the method returns and leaves the type objects untouched.
            if (cardTypeViewList == null)
            {
                return;
            }
            // Every entry is switched, so only the entry whose index equals the enum value stays
            // active; a value outside the array hides them all.
            for (int i = 0; i < cardTypeViewList.Length; i++)
            {
                cardTypeViewList[i].SetActive(i == (int)cardType);
            }
        }

        public void SetCardLimitBreakButton(bool enable)
        {
            limitBreakButton.interactable = enable;
            // The image tint is optional, but the button's interactable state is always updated.
            if (limitBreakButtonImage != null)
            {
                limitBreakButtonImage.color = enable ? ViewDefine.buttonEnableColor : ViewDefine.buttonDisableColor;
            }
        }

        public void Animation()
        {
            if (animator != null)
            {
                animator.SetTrigger(animationTriggerName);
            }
        }
    }
}
