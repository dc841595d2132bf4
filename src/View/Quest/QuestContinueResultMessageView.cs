/*
 * Holds the Text for a continue-result message and exposes it read-only, so other code can set its
 * content.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Quest
{
    public class QuestContinueResultMessageView : MonoBehaviour
    {
        [SerializeField]
        private Text message;

        public Text Message
        {
            get { return this.message; }
        }
    }
}
