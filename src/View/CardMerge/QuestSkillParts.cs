/*
 * Quest-skill counterpart of the arena skill parts: turns before/after-evolution and
 * card-type-specific text objects on and off with SetActive. SetEvolutionCardTypeView chooses
 * attack range or lead time/duration from a card type number. SetEvolutionValueChange and
 * SetArtEvolutionValueChange switch the name, SP and range rows between before and after
 * evolution. Because these methods overlap on the attack-range objects, the visible result depends
 * on the order of calls. The art variant here differs from the arena one: it hides both
 * attack-range rows and leaves the SP rows alone.
 */
using UnityEngine;

namespace Alice.View.CardMerge
{
    public class QuestSkillParts : MonoBehaviour
    {
        [SerializeField]
        [Header("モノガタリスキル")]
        private GameObject questSkillNameValueText;
        [SerializeField] private GameObject questSkillSpHeadingText;
        [SerializeField] private GameObject questSkillSpValueText;
        [SerializeField] private GameObject questSkillAttackRangeHeadingText;
        [SerializeField] private GameObject questSkillAttackRangeValueText;
        [SerializeField] private GameObject questSkillLeadTimeHeadingText;
        [SerializeField] private GameObject questSkillLeadTimeValueText;
        [SerializeField] private GameObject questSkillLeadTimeSecondText;
        [SerializeField] private GameObject questSkillDurationTimeHeadingText;
        [SerializeField] private GameObject questSkillDurationTimeValueText;
        [SerializeField] private GameObject questSkillDurationTimeSecondText;

        /// <summary>
        /// The lead-time and duration rows have no after-evolution copy and stay under card-type
        /// control only.
        /// </summary>
        [SerializeField]
        [Header("進化後モノガタリスキル")] private GameObject afterQuestSkillNameValueText;

        [SerializeField] private GameObject afterQuestSkillSpHeadingText;
        [SerializeField] private GameObject afterQuestSkillSpValueText;

        [SerializeField] private GameObject afterQuestSkillAttackRangeHeadingText;

        [SerializeField] private GameObject afterQuestSkillAttackRangeValueText;
        /// <summary>
        /// Inside SetEvolutionCardTypeView the parameter of the same name hides this field, and
        /// that method reads only the argument.
        /// </summary>
        [SerializeField] public int cardType;

        /// <summary>
        /// A card type of 3 shows the six lead-time and duration objects and hides the two
        /// attack-range objects. Every other value does the opposite.
        /// </summary>
        public void SetEvolutionCardTypeView(int cardType)
        {
            questSkillAttackRangeHeadingText.SetActive(cardType != 3);
            questSkillAttackRangeValueText.SetActive(cardType != 3);
            questSkillLeadTimeHeadingText.SetActive(cardType == 3);
            questSkillLeadTimeValueText.SetActive(cardType == 3);
            questSkillLeadTimeSecondText.SetActive(cardType == 3);
            questSkillDurationTimeHeadingText.SetActive(cardType == 3);
            questSkillDurationTimeValueText.SetActive(cardType == 3);
            questSkillDurationTimeSecondText.SetActive(cardType == 3);
        }

        /// <summary>
        /// Turns the before rows (name, SP, attack range) on when isEvolution is false and the
        /// after rows on when it is true. Because it also writes the attack-range row, calling it
        /// after SetEvolutionCardTypeView(3) brings that row back.
        /// </summary>
        public void SetEvolutionValueChange(bool isEvolution)
        {
            questSkillNameValueText.SetActive(!isEvolution);
            afterQuestSkillNameValueText.SetActive(isEvolution);
            questSkillSpHeadingText.SetActive(!isEvolution);
            questSkillSpValueText.SetActive(!isEvolution);
            questSkillAttackRangeHeadingText.SetActive(!isEvolution);
            questSkillAttackRangeValueText.SetActive(!isEvolution);
            afterQuestSkillAttackRangeHeadingText.SetActive(isEvolution);
            afterQuestSkillAttackRangeValueText.SetActive(isEvolution);
            afterQuestSkillSpHeadingText.SetActive(isEvolution);
            afterQuestSkillSpValueText.SetActive(isEvolution);
        }
         /// <summary>
         /// Only the name follows isEvolution. Both the before and after attack-range rows are
         /// forced off whatever the flag is. The SP rows are not touched, so they keep the state
         /// set by an earlier SetEvolutionValueChange call or by the scene.
         /// </summary>
         public void SetArtEvolutionValueChange(bool isEvolution)
        {
            questSkillNameValueText.SetActive(!isEvolution);
            afterQuestSkillNameValueText.SetActive(isEvolution);
            questSkillAttackRangeHeadingText.SetActive(false);
            questSkillAttackRangeValueText.SetActive(false);

            afterQuestSkillAttackRangeHeadingText.SetActive(false);
            afterQuestSkillAttackRangeValueText.SetActive(false);
        }        
    }
}
