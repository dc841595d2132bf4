/*
 * Holds a chat message display: SetText writes the message and AnimatorClear fires the animator's
 * "Clear" trigger.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    public class GvgBattleChatTextShow : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;
        [SerializeField]
        private Text messageText;

        public void SetText(string text)
        {
            messageText.text = text;
        }

        public void AnimatorClear()
        {
            animator.SetTrigger("Clear");
        }
    }
}
