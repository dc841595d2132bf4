/*
 * Shows a card's skills in a before/after layout. There are four skill groups: quest skill, quest
 * support skill, Colosseum skill and Colosseum support skill, each with a container object and a
 * before part and an after part. Per card type (Weapon, Protector, Art), a Before method fills
 * only the before parts, while the After method fills the after parts and also sets which
 * containers and dividers are visible. OnSetSkillDetailView then picks which side shows in every
 * group, and SetDeckCardSkillDetailChangeButtonView controls the toggle buttons.
 */
using Alice.Model.Card;
using UnityEngine;

namespace Alice.View.Deck
{

    /// <summary>
    /// DeckCardSkillDetailPopupViewのスキルパーツ.
    /// </summary>
    public class DeckCardSkillDetailParts : MonoBehaviour
    {
        /// <summary>
        /// Toggle buttons shown only when a before/after comparison is offered.
        /// </summary>
        [Header("変更前後表示切替")]
        [SerializeField]
        private DeckCardSkillDetailChangeButtonParts deckCardSkillDetailChangeButtonParts;

        /// <summary>
        /// Quest skill group container; the Weapon and Art After methods show it and the Protector
        /// After method hides it.
        /// </summary>
        [Header("モノガタリスキル")]
        [SerializeField]
        private GameObject deckCardQuestSkillDetailParts;

        /// <summary>
        /// Before and after parts sit inside the same container and are swapped by
        /// OnSetSkillDetailView.
        /// </summary>
        [Header("変更前モノガタリスキル")]
        [SerializeField]
        private DeckCardQuestSkillDetailParts beforeDeckCardQuestSkillDetailParts;

        [Header("変更後モノガタリスキル")]
        [SerializeField]
        private DeckCardQuestSkillDetailParts afterDeckCardQuestSkillDetailParts;

        /// <summary>
        /// Quest support group container, shown only by the Protector After method.
        /// </summary>
        [Header("モノガタリ補助スキル")]
        [SerializeField]
        private GameObject deckCardQuestSupportSkillDetailParts;

        [Header("変更前モノガタリ補助スキル")]
        [SerializeField]
        private DeckCardQuestSupportSkillDetailParts beforeDeckCardQuestSupportSkillDetailParts;

        [Header("変更後モノガタリ補助スキル")]
        [SerializeField]
        private DeckCardQuestSupportSkillDetailParts afterDeckCardQuestSupportSkillDetailParts;

        /// <summary>
        /// Divider between the quest group and the Colosseum group; shown for Weapon and Art and
        /// hidden for Protector.
        /// </summary>
        [Header("境界線1")]
        [SerializeField]
        private GameObject punctuationLine001;

        /// <summary>
        /// Colosseum skill group container; shown for Weapon and Art.
        /// </summary>
        [Header("コロシアムスキル")]
        [SerializeField]
        private GameObject deckCardGvgSkillDetailParts;

        [Header("変更前コロシアムスキル")]
        [SerializeField]
        private DeckCardGvgSkillDetailParts beforeDeckCardGvgSkillDetailParts;

        [Header("変更後コロシアムスキル")]
        [SerializeField]
        private DeckCardGvgSkillDetailParts afterDeckCardGvgSkillDetailParts;

        /// <summary>
        /// Divider above the Colosseum support group; shown only by the Weapon After method, and
        /// only when a support skill name is given.
        /// </summary>
        [Header("境界線2")]
        [SerializeField]
        private GameObject punctuationLine002;

        /// <summary>
        /// Colosseum support group container; it follows the same rule as the second divider.
        /// </summary>
        [Header("コロシアム補助スキル")]
        [SerializeField]
        private GameObject deckCardGvgSupportSkillDetailParts;

        [Header("変更前コロシアム補助スキル")]
        [SerializeField]
        private DeckCardGvgSupportSkillDetailParts beforeDeckCardGvgSupportSkillDetailParts;

        [Header("変更後コロシアム補助スキル")]
        [SerializeField]
        private DeckCardGvgSupportSkillDetailParts afterDeckCardGvgSupportSkillDetailParts;

        /// <summary>
        /// 変更前後ボタンのオブジェクトを切り替え.
        /// </summary>
        /// <param name="isChangeButton">変更前後スキルのフラグ.</param>
        public void SetDeckCardSkillDetailChangeButtonView(bool isChangeButton)
        {
            // One flag drives both calls. With true, the buttons are shown and start in the
            // "after" state. With false, the button parts are hidden but their children are still
            // set to the "before" state.
            this.deckCardSkillDetailChangeButtonParts.gameObject.SetActive(isChangeButton);
            this.deckCardSkillDetailChangeButtonParts.OnSetDeclCardSkillDetailChangeButton(isChangeButton);
        }

        /// <summary>
        /// スキル詳細の変更前後を切り替え.
        /// </summary>
        /// <param name="isAfter">変更前後スキルのフラグ.</param>
        public void OnSetSkillDetailView(bool isAfter)
        {
            // Each pair gets opposite flags, so each group shows one side only. Containers are not
            // touched, so a group hidden by an After call stays hidden whichever side is chosen.
            this.beforeDeckCardQuestSkillDetailParts.gameObject.SetActive(!isAfter);
            this.afterDeckCardQuestSkillDetailParts.gameObject.SetActive(isAfter);
            this.beforeDeckCardQuestSupportSkillDetailParts.gameObject.SetActive(!isAfter);
            this.afterDeckCardQuestSupportSkillDetailParts.gameObject.SetActive(isAfter);
            this.beforeDeckCardGvgSkillDetailParts.gameObject.SetActive(!isAfter);
            this.afterDeckCardGvgSkillDetailParts.gameObject.SetActive(isAfter);
            this.beforeDeckCardGvgSupportSkillDetailParts.gameObject.SetActive(!isAfter);
            this.afterDeckCardGvgSupportSkillDetailParts.gameObject.SetActive(isAfter);
        }

        /// <summary>
        /// CardTypeがWeaponの場合の変更前パーツのスキルを表示.
        /// </summary>
        /// <param name="questSkillNameValueString">クエストスキル名.</param>
        /// <param name="questSkillSpValueNum">クエストスキルSPの値.</param>
        /// <param name="questSkillAttackRangeValueString">クエストスキル攻撃範囲.</param>
        /// <param name="questSkillLevelValueNum">クエストスキルレベルの値.</param>
        /// <param name="questSkillMaxLevelValueNum">クエストスキルMAXレベルの値.</param>
        /// <param name="questSkillDetailValueString">クエストスキル詳細.</param>
        /// <param name="gvgSkillNameValueString">コロシアムスキル名.</param>
        /// <param name="gvgSkillSpValueNum">コロシアムスキルSPの値.</param>
        /// <param name="gvgSkillAttackRangeValueString">コロシアムスキル攻撃範囲.</param>
        /// <param name="gvgSkillLevelValueNum">コロシアムスキルレベルの値.</param>
        /// <param name="gvgSkillMaxLevelValueNum">コロシアムスキルMAXレベルの値.</param>
        /// <param name="gvgSkillDetailValueString">コロシアムスキル詳細.</param>
        /// <param name="gvgSupportSkillNameValueString">コロシアム補助スキル名.</param>
        /// <param name="gvgSupportSkillLevelValueNum">コロシアム補助スキルレベルの値.</param>
        /// <param name="gvgSupportSkillMaxLevelValueNum">コロシアム補助スキルMAXレベルの値.</param>
        /// <param name="gvgSupportSkillDetailValueString">コロシアムスキル補助詳細.</param>
        public void SetBeforeWeaponSkillDetailView(
            string questSkillNameValueString, int questSkillSpValueNum, string questSkillAttackRangeValueString,
            int questSkillLevelValueNum, int questSkillMaxLevelValueNum, string questSkillDetailValueString,
            string gvgSkillNameValueString, int gvgSkillSpValueNum, string gvgSkillAttackRangeValueString,
            int gvgSkillLevelValueNum, int gvgSkillMaxLevelValueNum, string gvgSkillDetailValueString,
            string gvgSupportSkillNameValueString, int gvgSupportSkillLevelValueNum, int gvgSupportSkillMaxLevelValueNum, string gvgSupportSkillDetailValueString)
        {
            // Fills only the before parts; containers and dividers are left as the After methods
            // set them.
            this.beforeDeckCardQuestSkillDetailParts.SetWeaponDeckCardQuestSkillView(
                questSkillNameValueString, questSkillSpValueNum, questSkillAttackRangeValueString,
                questSkillLevelValueNum, questSkillMaxLevelValueNum,
                questSkillDetailValueString);

            this.beforeDeckCardGvgSkillDetailParts.SetWeaponDeckCardGvgSkillView(
                gvgSkillNameValueString, gvgSkillSpValueNum, gvgSkillAttackRangeValueString,
                gvgSkillLevelValueNum, gvgSkillMaxLevelValueNum,
                gvgSkillDetailValueString);

            // The support part is filled only for a non-null, non-empty name; otherwise the before
            // support part keeps its previous contents.
            if (!string.IsNullOrEmpty(gvgSupportSkillNameValueString))
            {
                this.beforeDeckCardGvgSupportSkillDetailParts.SetDeckCardGvgSupportSkillView(
                    gvgSupportSkillNameValueString, gvgSupportSkillLevelValueNum, gvgSupportSkillMaxLevelValueNum, gvgSupportSkillDetailValueString);
            }
        }

        /// <summary>
        /// CardTypeがWeaponの場合の変更後パーツのスキルを表示.
        /// </summary>
        /// <param name="questSkillNameValueString">クエストスキル名.</param>
        /// <param name="questSkillSpValueNum">クエストスキルSPの値.</param>
        /// <param name="questSkillAttackRangeValueString">クエストスキル攻撃範囲.</param>
        /// <param name="questSkillLevelValueNum">クエストスキルレベルの値.</param>
        /// <param name="questSkillMaxLevelValueNum">クエストスキルMAXレベルの値.</param>
        /// <param name="questSkillDetailValueString">クエストスキル詳細.</param>
        /// <param name="gvgSkillNameValueString">コロシアムスキル名.</param>
        /// <param name="gvgSkillSpValueNum">コロシアムスキルSPの値.</param>
        /// <param name="gvgSkillAttackRangeValueString">コロシアムスキル攻撃範囲.</param>
        /// <param name="gvgSkillLevelValueNum">コロシアムスキルレベルの値.</param>
        /// <param name="gvgSkillMaxLevelValueNum">コロシアムスキルMAXレベルの値.</param>
        /// <param name="gvgSkillDetailValueString">コロシアムスキル詳細.</param>
        /// <param name="gvgSupportSkillNameValueString">コロシアム補助スキル名.</param>
        /// <param name="gvgSupportSkillLevelValueNum">コロシアム補助スキルレベルの値.</param>
        /// <param name="gvgSupportSkillMaxLevelValueNum">コロシアム補助スキルMAXレベルの値.</param>
        /// <param name="gvgSupportSkillDetailValueString">コロシアムスキル補助詳細.</param>
        public void SetAfterWeaponSkillDetailView(
            string questSkillNameValueString, int questSkillSpValueNum, string questSkillAttackRangeValueString,
            int questSkillLevelValueNum, int questSkillMaxLevelValueNum, string questSkillDetailValueString,
            string gvgSkillNameValueString, int gvgSkillSpValueNum, string gvgSkillAttackRangeValueString,
            int gvgSkillLevelValueNum, int gvgSkillMaxLevelValueNum, string gvgSkillDetailValueString,
            string gvgSupportSkillNameValueString, int gvgSupportSkillLevelValueNum, int gvgSupportSkillMaxLevelValueNum, string gvgSupportSkillDetailValueString)
        {
            // Weapon layout: quest and Colosseum groups with the first divider, and no quest
            // support group.
            this.deckCardQuestSkillDetailParts.SetActive(true);
            this.afterDeckCardQuestSkillDetailParts.SetWeaponDeckCardQuestSkillView(
                questSkillNameValueString, questSkillSpValueNum, questSkillAttackRangeValueString,
                questSkillLevelValueNum, questSkillMaxLevelValueNum,
                questSkillDetailValueString);
            this.deckCardQuestSupportSkillDetailParts.SetActive(false);
            this.punctuationLine001.SetActive(true);
            this.deckCardGvgSkillDetailParts.SetActive(true);
            this.afterDeckCardGvgSkillDetailParts.SetWeaponDeckCardGvgSkillView(
                gvgSkillNameValueString, gvgSkillSpValueNum, gvgSkillAttackRangeValueString,
                gvgSkillLevelValueNum, gvgSkillMaxLevelValueNum,
                gvgSkillDetailValueString);
            // The divider, the container and the fill all depend on the support name. For example,
            // an empty name hides both objects and skips the fill, while any non-empty name shows
            // both and fills the after part.
            this.punctuationLine002.SetActive(!string.IsNullOrEmpty(gvgSupportSkillNameValueString));
            this.deckCardGvgSupportSkillDetailParts.SetActive(!string.IsNullOrEmpty(gvgSupportSkillNameValueString));
            if (!string.IsNullOrEmpty(gvgSupportSkillNameValueString))
            {
                this.afterDeckCardGvgSupportSkillDetailParts.SetDeckCardGvgSupportSkillView(
                    gvgSupportSkillNameValueString, gvgSupportSkillLevelValueNum, gvgSupportSkillMaxLevelValueNum, gvgSupportSkillDetailValueString);
            }
        }

        /// <summary>
        /// CardTypeがProtectorの場合の変更前パーツのスキルを表示.
        /// </summary>
        /// <param name="skillNameValueString">クエスト補助スキル名.</param>
        /// <param name="skillLevelValueNum">クエスト補助スキルレベルの値.</param>
        /// <param name="skillMaxLevelValueNum">クエスト補助スキルMAXレベルの値.</param>
        /// <param name="skillDetailValueString">クエスト補助スキル詳細.</param>
        public void SetBeforeProtectorSkillDetailView(
            string skillNameValueString, int skillLevelValueNum, int skillMaxLevelValueNum, string skillDetailValueString)
        {
            // Protector cards have only a quest support skill, so only that before part is filled.
            this.beforeDeckCardQuestSupportSkillDetailParts.SetDeckCardQuestSupportSkillView(
                skillNameValueString, skillLevelValueNum, skillMaxLevelValueNum, skillDetailValueString);
        }

        /// <summary>
        /// CardTypeがProtectorの場合のセット画面に変更後スキルを表示.
        /// </summary>
        /// <param name="skillNameValueString">クエスト補助スキル名.</param>
        /// <param name="skillLevelValueNum">クエスト補助スキルレベルの値.</param>
        /// <param name="skillMaxLevelValueNum">クエスト補助スキルMAXレベルの値.</param>
        /// <param name="skillDetailValueString">クエスト補助スキル詳細.</param>
        public void SetAfterProtectorSkillDetailView(
            string skillNameValueString, int skillLevelValueNum, int skillMaxLevelValueNum, string skillDetailValueString)
        {
            // Calling gameObject on a GameObject returns that same object, so these calls match
            // the plain SetActive calls elsewhere. The net layout is the quest support group
            // alone, with both dividers and both Colosseum groups hidden.
            this.deckCardQuestSkillDetailParts.gameObject.SetActive(false);
            this.deckCardQuestSupportSkillDetailParts.SetActive(true);
            this.afterDeckCardQuestSupportSkillDetailParts.SetDeckCardQuestSupportSkillView(
                skillNameValueString, skillLevelValueNum, skillMaxLevelValueNum, skillDetailValueString);
            this.punctuationLine001.SetActive(false);
            this.punctuationLine002.SetActive(false);
            this.deckCardGvgSkillDetailParts.gameObject.SetActive(false);
            this.deckCardGvgSupportSkillDetailParts.gameObject.SetActive(false);
        }

        /// <summary>
        /// CardTypeがArtの場合の変更前パーツのスキルを表示.
        /// </summary>
        /// <param name="questSkillNameValueString">クエストスキル名.</param>
        /// <param name="questSkillSpValueNum">クエストスキルSPの値.</param>
        /// <param name="questSkillLeadTimeValueNum">クエストスキル発動までの時間の値.</param>
        /// <param name="questSkillDurationTimeValueNum">クエストスキル持続までの時間の値.</param>
        /// <param name="questSkillDetailValueString">クエストスキル詳細.</param>
        /// <param name="gvgSkillNameValueString">コロシアムスキル名.</param>
        /// <param name="gvgSkillSpValueNum">コロシアムスキルSPの値.</param>
        /// <param name="gvgSkillLeadTimeValueNum">コロシアムスキル発動までの時間の値.</param>
        /// <param name="gvgSkillDurationTimeValueNum">コロシアムスキル持続までの時間の値.</param>
        /// <param name="gvgSkillDetailValueString">コロシアムスキル詳細.</param>
        public void SetBeforeArtSkillDetailView(
            string questSkillNameValueString, int questSkillSpValueNum, int questSkillLeadTimeValueNum, int questSkillDurationTimeValueNum, string questSkillDetailValueString,
            string gvgSkillNameValueString, int gvgSkillSpValueNum, int gvgSkillLeadTimeValueNum, int gvgSkillDurationTimeValueNum, string gvgSkillDetailValueString)
        {
            // Art skills pass lead time and duration in place of attack range and levels, so the
            // Art variants of the part setters are used; no support skill is involved.
            this.beforeDeckCardQuestSkillDetailParts.SetArtDeckCardQuestSkillView(
                questSkillNameValueString, questSkillSpValueNum, questSkillLeadTimeValueNum, questSkillDurationTimeValueNum, questSkillDetailValueString);

            this.beforeDeckCardGvgSkillDetailParts.SetArtDeckCardGvgSkillView(
                gvgSkillNameValueString, gvgSkillSpValueNum, gvgSkillLeadTimeValueNum, gvgSkillDurationTimeValueNum, gvgSkillDetailValueString);
        }

        /// <summary>
        /// CardTypeがArtの場合のセット画面に変更後スキルを表示.
        /// </summary>
        /// <param name="questSkillNameValueString">クエストスキル名.</param>
        /// <param name="questSkillSpValueNum">クエストスキルSPの値.</param>
        /// <param name="questSkillLeadTimeValueNum">クエストスキル発動までの時間の値.</param>
        /// <param name="questSkillDurationTimeValueNum">クエストスキル持続までの時間の値.</param>
        /// <param name="questSkillDetailValueString">クエストスキル詳細.</param>
        /// <param name="gvgSkillNameValueString">コロシアムスキル名.</param>
        /// <param name="gvgSkillSpValueNum">コロシアムスキルSPの値.</param>
        /// <param name="gvgSkillLeadTimeValueNum">コロシアムスキル発動までの時間の値.</param>
        /// <param name="gvgSkillDurationTimeValueNum">コロシアムスキル持続までの時間の値.</param>
        /// <param name="gvgSkillDetailValueString">コロシアムスキル詳細.</param>
        public void SetAfterArtSkillDetailView(
            string questSkillNameValueString, int questSkillSpValueNum, int questSkillLeadTimeValueNum, int questSkillDurationTimeValueNum, string questSkillDetailValueString,
            string gvgSkillNameValueString, int gvgSkillSpValueNum, int gvgSkillLeadTimeValueNum, int gvgSkillDurationTimeValueNum, string gvgSkillDetailValueString)
        {
            // Art layout matches Weapon, except that the second divider and the Colosseum support
            // group are always hidden, since Art takes no support skill arguments.
            this.deckCardQuestSkillDetailParts.gameObject.SetActive(true);
            this.afterDeckCardQuestSkillDetailParts.SetArtDeckCardQuestSkillView(
                questSkillNameValueString, questSkillSpValueNum, questSkillLeadTimeValueNum, questSkillDurationTimeValueNum, questSkillDetailValueString);
            this.deckCardQuestSupportSkillDetailParts.gameObject.SetActive(false);
            this.punctuationLine001.SetActive(true);
            this.punctuationLine002.SetActive(false);
            this.deckCardGvgSkillDetailParts.gameObject.SetActive(true);
            this.afterDeckCardGvgSkillDetailParts.SetArtDeckCardGvgSkillView(
                gvgSkillNameValueString, gvgSkillSpValueNum, gvgSkillLeadTimeValueNum, gvgSkillDurationTimeValueNum, gvgSkillDetailValueString);
            this.deckCardGvgSupportSkillDetailParts.gameObject.SetActive(false);
        }

    }
}
