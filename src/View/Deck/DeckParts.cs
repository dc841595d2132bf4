/*
 * Fills one deck entry from a DeckModel: the deck name, the formatted total power, a GvG-used
 * marker, the deck ids for the edit, GvG-set and delete buttons, and the character's job icon
 * through JobParts. Initialize is the single entry point. It reports character data problems only
 * as log messages, then makes the entry visible.
 */
using Alice.Model.Deck;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{   
    public class DeckParts : MonoBehaviour
    {
        [SerializeField] private GameObject deckGvgUsedParts;
        
        [SerializeField] private Text deckNameHeadingText;
        
        [SerializeField] private Text deckNameValueText;

        [SerializeField] private DeckEditButton deckEditButton;
        
        [SerializeField] private DeckGvgSetButton deckGvgSetButton;
        
        [SerializeField] private DeckDeleteButton deckDeleteButton;
        
        [SerializeField] private Text deckTotalPowerValueText;

        [SerializeField] private JobParts deckJobParts;

        public void Initialize(DeckModel deckModel)
        {
            // A null model returns before any field is touched, so the entry keeps its earlier
            // content and active state.
            if (deckModel == null)
            {
                return;
            }
            
            // Decks flagged IsGvg hide both the GvG-set and the delete buttons, while the edit
            // button stays shown either way.
            deckGvgSetButton.gameObject.SetActive((deckModel.IsGvg == false));
            deckDeleteButton.gameObject.SetActive((deckModel.IsGvg == false));

            deckNameValueText.text = deckModel.deckDataRecord.deckName;
            
            // The marker follows the record's own isGvg field, which is read separately from the
            // IsGvg property used above.
            deckGvgUsedParts.SetActive(deckModel.deckDataRecord.isGvg);
            
            deckEditButton.SetDeckId(deckModel.deckDataRecord.deckDataId);
            deckDeleteButton.SetDeckId(deckModel.DeckDataId);
            deckGvgSetButton.SetDeckId(deckModel.DeckDataId);
            
            SetDeckTotalPowerValueText(deckModel.deckDataRecord.totalPower);

            // These checks only write warnings; execution still goes on to JobParts.Initialize
            // with the same character model.
            if (deckModel.HasCharacter())
            {
                if (deckModel.characterModel == null)
                {
                    Debug.LogWarning("DeckId:" + deckModel.DeckDataId +" characterModel is Null");
                }

                if (deckModel.characterModel.CharacterDataId == 0)
                {
                    Debug.LogWarning("DeckId:" + deckModel.DeckDataId +" characterModel.characterDataRecord is Null");
                }

                if (deckModel.characterModel.Level <= 0)
                {
                    Debug.LogWarning("DeckId:" + deckModel.DeckDataId +" deckModel.characterModel.Level is illigal");
                }

                if (deckModel.characterModel.MaxLevel <= 0)
                {
                    Debug.LogWarning("DeckId:" + deckModel.DeckDataId +" deckModel.characterModel.MaxLevel is illigal");
                }
                
                deckJobParts.Initialize(deckModel.characterModel);
            }
            else
            {
                // Without a character the job parts keep whatever they showed before, but the
                // entry is still activated below.
                Debug.LogError("DeckId:" + deckModel.DeckDataId + " DeckにCharacterModelが設定されていません");
            }
            gameObject.SetActive(true);
        }

        private void SetDeckTotalPowerValueText(int deckTotalPowerValue)
        {
            // A negative power logs an error and keeps the previous text. Otherwise "#,0" groups
            // thousands, so 1234567 shows as "1,234,567" and 0 shows as "0".
            if (deckTotalPowerValue < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            deckTotalPowerValueText.text = deckTotalPowerValue.ToString("#,0");
        }
    }
}
