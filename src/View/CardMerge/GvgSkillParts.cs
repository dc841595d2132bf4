/*
 * Switches which text objects of the arena (Gvg) skill block are visible on the card-merge screen,
 * only by calling SetActive on linked GameObjects. One method chooses between the attack-range row
 * and the lead-time/duration rows from a card type number. The other two switch between the
 * before-evolution and after-evolution name, SP and range rows. Several of these methods write the
 * same objects, so the state the user sees depends on which method was called last. Text content
 * is set elsewhere.
 */
using UnityEngine;

namespace Alice.View.CardMerge
{
    public class GvgSkillParts : MonoBehaviour
    {
        [SerializeField]
        [Header("コロシアムスキル")]
        private GameObject gvgSkillNameValueText;
        [SerializeField] private GameObject gvgSkillSpHeadingText;
        [SerializeField] private GameObject gvgSkillSpValueText;
        [SerializeField] private GameObject gvgSkillAttackRangeHeadingText;
        [SerializeField] private GameObject gvgSkillAttackRangeValueText;
        [SerializeField] private GameObject gvgSkillLeadTimeHeadingText;
        [SerializeField] private GameObject gvgSkillLeadTimeValueText;
        [SerializeField] private GameObject gvgSkillLeadTimeSecondText;
        [SerializeField] private GameObject gvgSkillDurationTimeHeadingText;
        [SerializeField] private GameObject gvgSkillDurationTimeValueText;
        [SerializeField] private GameObject gvgSkillDurationTimeSecondText;

        /// <summary>
        /// Only the after-evolution name, SP and attack-range objects exist; the lead-time and
        /// duration rows have no after-evolution copy, so they are shared by both states.
        /// </summary>
        [SerializeField]
        [Header("進化後コロシアムスキル")] private GameObject afterGvgSkillNameValueText;

        [SerializeField] private GameObject afterGvgSkillSpHeadingText;

        [SerializeField] private GameObject afterGvgSkillSpValueText;
        [SerializeField] private GameObject afterGvgSkillAttackRangeHeadingText;

        [SerializeField] private GameObject afterGvgSkillAttackRangeValueText;

        /// <summary>
        /// A card type of 3 shows the lead-time and duration rows (heading, value and seconds
        /// label) and hides the attack-range row. Any other value, including 0 or a negative
        /// number, does the reverse. For example, 3 shows six objects and hides two.
        /// </summary>
        public void SetEvolutionCardTypeView(int cardType)
        {
            gvgSkillAttackRangeHeadingText.SetActive(cardType != 3);
            gvgSkillAttackRangeValueText.SetActive(cardType != 3);
            gvgSkillLeadTimeHeadingText.SetActive(cardType == 3);
            gvgSkillLeadTimeValueText.SetActive(cardType == 3);
            gvgSkillLeadTimeSecondText.SetActive(cardType == 3);
            gvgSkillDurationTimeHeadingText.SetActive(cardType == 3);
            gvgSkillDurationTimeValueText.SetActive(cardType == 3);
            gvgSkillDurationTimeSecondText.SetActive(cardType == 3);
        }

        /// <summary>
        /// With isEvolution true, the after-evolution name, SP and range rows are shown and the
        /// before ones hidden. This also writes the attack-range row that SetEvolutionCardTypeView
        /// controls: calling this with false after SetEvolutionCardTypeView(3) makes the attack
        /// range visible again next to the lead-time rows. Lead-time and duration rows are not
        /// touched.
        /// </summary>
        public void SetEvolutionValueChange(bool isEvolution)
        {
            gvgSkillNameValueText.SetActive(!isEvolution);
            afterGvgSkillNameValueText.SetActive(isEvolution);
            gvgSkillSpHeadingText.SetActive(!isEvolution);
            gvgSkillSpValueText.SetActive(!isEvolution);
            gvgSkillAttackRangeHeadingText.SetActive(!isEvolution);
            gvgSkillAttackRangeValueText.SetActive(!isEvolution);
            afterGvgSkillSpHeadingText.SetActive(isEvolution);
            afterGvgSkillSpValueText.SetActive(isEvolution);
            afterGvgSkillAttackRangeHeadingText.SetActive(isEvolution);
            afterGvgSkillAttackRangeValueText.SetActive(isEvolution);
        }
        /// <summary>
        /// Only the name follows isEvolution. The before-evolution SP row is always shown and the
        /// after-evolution SP and range rows are always hidden. The before-evolution attack-range
        /// row is left as it was, so its visibility comes from whichever earlier call set it.
        /// </summary>
        public void SetArtEvolutionValueChange(bool isEvolution)
        {
            gvgSkillNameValueText.SetActive(!isEvolution);
            afterGvgSkillNameValueText.SetActive(isEvolution);
            gvgSkillSpHeadingText.SetActive(true);
            gvgSkillSpValueText.SetActive(true);
            
            afterGvgSkillSpHeadingText.SetActive(false);
            afterGvgSkillSpValueText.SetActive(false);

            afterGvgSkillAttackRangeHeadingText.SetActive(false);
            afterGvgSkillAttackRangeValueText.SetActive(false);
        }
    }
}
