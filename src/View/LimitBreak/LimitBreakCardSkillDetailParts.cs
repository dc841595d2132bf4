/*
 * Fills the skill area of the limit break screen for one card. Each public entry first calls
 * ShowSections to switch the four section roots on or off for the card type. It then fills the
 * Text fields of each visible section through SetSkill. Weapons always show the quest and
 * colosseum sections, and show the colosseum support section only when its master id is nonzero.
 * The protector entry shows only its own section, and both art entries hide all four. The After
 * variants write the max level as a before and after pair; the others write the single current max
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.LimitBreak
{
    /// <summary>
    /// 限界突破のスキル表示：武器はモノガタリ・コロシアム・コロシアム補助、防具は補助スキル、
    /// ナイトメアはスキルなし。合成後は最大レベルを突破前→突破後で表示
    /// </summary>
    public class LimitBreakCardSkillDetailParts : MonoBehaviour
    {
        /// <summary>
        /// Single max level label; for example 10 becomes "Lv.10".
        /// </summary>
        private const string maxLevelFormat = "Lv.{0}";
        /// <summary>
        /// Before and after label; for example 10 and 15 become "Lv.10→15".
        /// </summary>
        private const string afterMaxLevelFormat = "Lv.{0}→{1}";

        [Header("モノガタリスキル")]
        [SerializeField] private GameObject questSkillRoot;
        [SerializeField] private Text questSkillNameText;
        [SerializeField] private Text questSkillMaxLevelText;
        [SerializeField] private Text questSkillDescriptionText;

        [Header("コロシアムスキル")]
        [SerializeField] private GameObject gvgSkillRoot;
        [SerializeField] private Text gvgSkillNameText;
        [SerializeField] private Text gvgSkillMaxLevelText;
        [SerializeField] private Text gvgSkillDescriptionText;

        [Header("コロシアム補助スキル")]
        [SerializeField] private GameObject gvgSupportSkillRoot;
        [SerializeField] private Text gvgSupportSkillNameText;
        [SerializeField] private Text gvgSupportSkillMaxLevelText;
        [SerializeField] private Text gvgSupportSkillDescriptionText;

        [Header("モノガタリ補助スキル")]
        [SerializeField] private GameObject protectorSkillRoot;
        [SerializeField] private Text protectorSkillNameText;
        [SerializeField] private Text protectorSkillMaxLevelText;
        [SerializeField] private Text protectorSkillDescriptionText;

        /// <summary>
        /// Visibility is set before the texts, so a support section left active by an earlier call
        /// is hidden again when gvgSupportSkillMstId is 0.
        /// </summary>
        public void SetWeaponSkillDetailView(
            string questSkillName, int questSkillMaxLevel, string questSkillDescription,
            string gvgSkillName, int gvgSkillMaxLevel, string gvgSkillDescription,
            string gvgSupportSkillName, int gvgSupportSkillMaxLevel, string gvgSupportSkillDescription, int gvgSupportSkillMstId)
        {
            ShowSections(true, true, gvgSupportSkillMstId != 0, false);
            SetSkill(questSkillNameText, questSkillMaxLevelText, questSkillDescriptionText, questSkillName, string.Format(maxLevelFormat, questSkillMaxLevel), questSkillDescription);
            SetSkill(gvgSkillNameText, gvgSkillMaxLevelText, gvgSkillDescriptionText, gvgSkillName, string.Format(maxLevelFormat, gvgSkillMaxLevel), gvgSkillDescription);
            // With a master id of 0 the support texts are not written, so the hidden section keeps
            // whatever it held before.
            if (gvgSupportSkillMstId != 0)
            {
                SetSkill(gvgSupportSkillNameText, gvgSupportSkillMaxLevelText, gvgSupportSkillDescriptionText, gvgSupportSkillName, string.Format(maxLevelFormat, gvgSupportSkillMaxLevel), gvgSupportSkillDescription);
            }
        }

        /// <summary>
        /// Same layout as SetWeaponSkillDetailView, but each level pair is formatted with
        /// afterMaxLevelFormat.
        /// </summary>
        public void SetAfterWeaponSkillDetailView(
            string questSkillName, int questSkillMaxLevel, int afterQuestSkillMaxLevel, string questSkillDescription,
            string gvgSkillName, int gvgSkillMaxLevel, int afterGvgSkillMaxLevel, string gvgSkillDescription,
            string gvgSupportSkillName, int gvgSupportSkillMaxLevel, int afterGvgSupportSkillMaxLevel, string gvgSupportSkillDescription, int gvgSupportSkillMstId)
        {
            ShowSections(true, true, gvgSupportSkillMstId != 0, false);
            SetSkill(questSkillNameText, questSkillMaxLevelText, questSkillDescriptionText, questSkillName, string.Format(afterMaxLevelFormat, questSkillMaxLevel, afterQuestSkillMaxLevel), questSkillDescription);
            SetSkill(gvgSkillNameText, gvgSkillMaxLevelText, gvgSkillDescriptionText, gvgSkillName, string.Format(afterMaxLevelFormat, gvgSkillMaxLevel, afterGvgSkillMaxLevel), gvgSkillDescription);
            if (gvgSupportSkillMstId != 0)
            {
                SetSkill(gvgSupportSkillNameText, gvgSupportSkillMaxLevelText, gvgSupportSkillDescriptionText, gvgSupportSkillName, string.Format(afterMaxLevelFormat, gvgSupportSkillMaxLevel, afterGvgSupportSkillMaxLevel), gvgSupportSkillDescription);
            }
        }

        /// <summary>
        /// Hides the three weapon sections and fills only the protector section, using the single
        /// max level.
        /// </summary>
        public void SetProtectorSkillDetailView(string protectorSkillName, int protectorSkillMaxLevel, string protectorSkillDescription)
        {
            ShowSections(false, false, false, true);
            SetSkill(protectorSkillNameText, protectorSkillMaxLevelText, protectorSkillDescriptionText, protectorSkillName, string.Format(maxLevelFormat, protectorSkillMaxLevel), protectorSkillDescription);
        }

        /// <summary>
        /// ナイトメア：スキル欄なし
        /// </summary>
        public void SetArtSkillDetailView()
        {
            ShowSections(false, false, false, false);
        }

        /// <summary>
        /// Does the same as SetArtSkillDetailView: both hide every section, so an art card shows no
        /// skill text before or after the limit break.
        /// </summary>
        public void SetAfterArtSkillDetailView()
        {
            ShowSections(false, false, false, false);
        }

        /// <summary>
        /// The arguments map in order to the quest, colosseum, colosseum support and protector
        /// roots.
        /// </summary>
        private void ShowSections(bool quest, bool gvg, bool gvgSupport, bool protector)
        {
            SetActive(questSkillRoot, quest);
            SetActive(gvgSkillRoot, gvg);
            SetActive(gvgSupportSkillRoot, gvgSupport);
            SetActive(protectorSkillRoot, protector);
        }

        /// <summary>
        /// An unassigned root is skipped, so only the visibility of assigned sections changes.
        /// </summary>
        private static void SetActive(GameObject root, bool active)
        {
            if (root != null)
            {
                root.SetActive(active);
            }
        }

        /// <summary>
        /// Unlike the roots, the Text fields are written without a null check, so every section
        /// that gets filled needs all three Texts assigned.
        /// </summary>
        private static void SetSkill(Text nameText, Text maxLevelText, Text descriptionText, string name, string maxLevel, string description)
        {
            nameText.text = name;
            maxLevelText.text = maxLevel;
            descriptionText.text = description;
        }
    }
}
