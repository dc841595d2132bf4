/*
 * Shows the before/after toggle buttons of the card skill popup, each side having an "on" and an
 * "off" object.
 */
using UnityEngine;

namespace Alice.View.Deck
{
    /// <summary>
    /// DeckCardSkillDetailPopupViewの変更前後表示切り替えボタンパーツ.
    /// </summary>
    public class DeckCardSkillDetailChangeButtonParts : MonoBehaviour
    {
        [Header("変更前後表示切り替えボタン")]
        [SerializeField]
        private GameObject deckCardSkillChengeAfterOnButton;

        [SerializeField]
        private GameObject deckCardSkillChengeAfterOffButton;

        [SerializeField]
        private GameObject deckCardSkillChengeBeforeOnButton;

        [SerializeField]
        private GameObject deckCardSkillChengeBeforeOffButton;

        /// <summary>
        /// Exactly two of the four objects end up active. For true, After-On and Before-Off are
        /// shown and the other two are hidden; for false it is the reverse, so the selected side
        /// always shows its "on" object.
        /// </summary>
        public void OnSetDeclCardSkillDetailChangeButton(bool isAfter)
        {

            this.deckCardSkillChengeAfterOnButton.SetActive(isAfter);
            this.deckCardSkillChengeBeforeOnButton.SetActive(!isAfter);

            this.deckCardSkillChengeAfterOffButton.SetActive(!isAfter);
            this.deckCardSkillChengeBeforeOffButton.SetActive(isAfter);

        }

    }
}
