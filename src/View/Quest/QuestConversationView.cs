/*
 * A conversation line view: text is passed to the hyphenation component's SetText, and the
 * character icon Image is exposed for callers to set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Quest
{
    public class QuestConversationView : MonoBehaviour
    {

        [SerializeField] Image characterIcon;
        [SerializeField] Alice.View.Common.HyphenationTextComponent conversation;

        public void SetText(string str)
        {
            this.conversation.SetText(str);
        }

        public Image CharacterIcon
        {
            get { return this.characterIcon; }
        }
    }
}
