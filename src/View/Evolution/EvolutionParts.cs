/*
 * Adjusts the evolution screen layout for a card. Initialize sets the skill heading and picks
 * which stat and skill rows are visible from the card type. Two press handlers switch between the
 * after and before layouts. The after layout moves and enlarges the base card button using
 * inspector values and hides four objects; the before layout restores a position and scale fixed
 * in code and shows those objects again.
 */
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
	public class EvolutionParts : MonoBehaviour
    {
        [SerializeField] private GameObject baseChangeButton;
        [SerializeField] private GameObject evolutionDetailButton;
        [SerializeField] private GameObject evolutionSkillStatus;
        [SerializeField] private GameObject evolutionBaseCardStatus;
        [SerializeField] private GameObject baseCardButton;
        /// <summary>
        /// Inspector-editable target for the after layout. The before layout has no matching field,
        /// so changing where the button returns needs a code edit.
        /// </summary>
        [SerializeField] private Vector2 AfterBaseCardButtonPosition = new Vector2(-2, 217);
        [SerializeField] private Vector2 AfterBaseCardButtonSize = new Vector2(1.6f, 1.6f);
        
        [Header("表示切替差分")]
        [SerializeField] private GameObject cardAttackPowerParts;
        [SerializeField] private GameObject magicAttackPowerParts;
        [SerializeField] private GameObject costParts;
        [SerializeField] private GameObject questSkillParts;
        [SerializeField] private GameObject artSkillParts;
        [SerializeField] private GameObject gvgSkillParts;
        [SerializeField] private GameObject gvgSupportSkillParts;
        [SerializeField] private GameObject questSupportSkillParts;
        [Header("スキルタイトル")]
        [SerializeField] private Text skillHeadingText;
        
        /// <summary>
        /// A card type other than Weapon, Protector or Art leaves the heading text as it was, but
        /// the visibility block below still runs for it.
        /// </summary>
        public void Initialize(CardType cardType)
        {
            if (cardType == CardType.Weapon)
            {
                skillHeadingText.text = "技能";
            }
            else if (cardType == CardType.Protector)
            {
                skillHeadingText.text = "輔助技能";
            }
            else if (cardType == CardType.Art)
            {
                skillHeadingText.text = "召喚技能";
            }

            // Visibility by type: Weapon shows both attack rows, cost, quest skill, GvG skill and
            // GvG support. Protector shows only quest support. Art shows both attack rows and the
            // art skill. Any other type shows only the attack rows.
            cardAttackPowerParts.SetActive(cardType != CardType.Protector);
            magicAttackPowerParts.SetActive(cardType != CardType.Protector);
            costParts.SetActive(cardType == CardType.Weapon);
            questSkillParts.SetActive(cardType == CardType.Weapon);
            gvgSkillParts.SetActive(cardType == CardType.Weapon);
            gvgSupportSkillParts.SetActive(cardType == CardType.Weapon);
            questSupportSkillParts.SetActive(cardType == CardType.Protector);
            artSkillParts.SetActive(cardType == CardType.Art);
        }

        /// <summary>
        /// With the default values the button moves to (-2, 217) at 1.6 times its size, and the
        /// four objects hidden here are the same ones OnPressBeforeEvolution shows again.
        /// </summary>
        public void OnPressAfterEvolution()
        {
            baseCardButton.transform.localPosition = AfterBaseCardButtonPosition;
            baseCardButton.transform.localScale = AfterBaseCardButtonSize;
            baseChangeButton.SetActive(false);
            evolutionDetailButton.SetActive(false);
            evolutionSkillStatus.SetActive(false);
            evolutionBaseCardStatus.SetActive(false);
        }
        
        public void OnPressBeforeEvolution()
        {
            // The button returns to (-255, 377) at scale 1 whatever its original placement in the
            // scene was.
            baseCardButton.transform.localPosition = new Vector2(-255, 377);
            baseCardButton.transform.localScale = new Vector2(1, 1);
            baseChangeButton.SetActive(true);
            evolutionDetailButton.SetActive(true);
            evolutionSkillStatus.SetActive(true);
            evolutionBaseCardStatus.SetActive(true);
        }

    }
}
