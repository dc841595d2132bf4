/*
 * Drives the status area of an evolution popup: two card views for the base and new card, a
 * before-evolution block (name, level, max level, stats) and an after-evolution block.
 * SetCardParts fills the card images. The two status setters each write one block and make their
 * own stat widget the visible one. SetEvolutionStatusChangeButton later flips between the before
 * and after stat widgets. Only the stat widgets are switched on and off here; the name and level
 * widgets stay as the scene has them.
 */
using Alice.Model.Card;
using Alice.View.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class EvolutionStatusParts : MonoBehaviour
    {
        [Header("進化前装備")]
        [SerializeField] private  CardView baseCardParts;
        [Header("進化後装備")]
        [SerializeField] private  CardView newCardParts;

        [Header("ステータス")]
        [SerializeField] private  CardName cardName;
        [SerializeField] private  StatusValue statusValue;
        [SerializeField] private  LevelValue levelValue;
        [SerializeField] private  LevelMaxValue levelMaxValue;
       
        [Header("合成後ステータス")]
        [SerializeField] private  AfterCardName afterCardName;
        [SerializeField] private  AfterStatusValue afterStatusValue;
        [SerializeField] private  AfterLevelValue afterLevelValue;
        [SerializeField] private  AfterLevelMaxValue afterLevelMaxValue;

        /// <summary>
        /// Only the two stat widgets are switched, and exactly one is active afterwards: isAfter
        /// true shows the after stats.
        /// </summary>
        public void SetEvolutionStatusChangeButton(bool isAfter)
        {
            statusValue.gameObject.SetActive(!isAfter);
            afterStatusValue.gameObject.SetActive(isAfter);
        }

        /// <summary>
        /// Both card views are given the same size, 150, before they are filled. The model is
        /// passed straight to InitializeEvolutionPopupView with a false flag.
        /// </summary>
        public void SetCardParts(CardModel baseCardModel, CardModel newCardModel)
        {
            baseCardParts.SetSize(150);
            baseCardParts.InitializeEvolutionPopupView(baseCardModel, false);

            newCardParts.SetSize(150);
            newCardParts.InitializeEvolutionPopupView(newCardModel, false);
        }

        // 進化前ステータス
        public void SetEvolutionStatusView(string cardNameValueString, int levelValueNum, int levelMaxValueNum,
            int attackValueNum, int defenceValueNum, int magicAttackValueNum, int magicDefenceValueNum,
            bool isProtecter = false)
        {
            cardName.SetCardNameValueView(cardNameValueString);
            levelValue.SetLevelValueView(levelValueNum, false);
            levelMaxValue.SetLevelMaxValueView(levelMaxValueNum);
            // The fifth argument passes isProtecter through, and the sixth is always true.
            statusValue.SetStatusValueView(attackValueNum, defenceValueNum, magicAttackValueNum, magicDefenceValueNum,
                isProtecter, true);

            // Writing the before stats also makes them the visible block, so a later call to
            // SetAfterEvolutionStatusView, or to the toggle, is needed to show the after block.
            statusValue.gameObject.SetActive(true);
            afterStatusValue.gameObject.SetActive(false);
        }

        // 進化後ステータス
        public void SetAfterEvolutionStatusView(string cardNameValueString, int levelValueNum, int levelMaxValueNum,
            int attackValueNum, int defenceValueNum, int magicAttackValueNum, int magicDefenceValueNum,
            int beforeLevelValueNum, int beforeLevelMaxValueNum, int beforeAttackValueNum, int beforeDefenceValueNum,
            int beforeMagicAttackValueNum, int beforeMagicDefenceValueNum)
        {
            afterCardName.SetAfterCardNameValueView(cardNameValueString);
            // The before-evolution level goes along with the new level, so the widget receives
            // both numbers; the string argument is a fixed literal passed on unchanged.
            afterLevelValue.SetAfterLevelValueView(levelValueNum, beforeLevelValueNum, "382F28");
            afterLevelMaxValue.SetAfterLevelMaxValueView(levelMaxValueNum);

            // The after block is made visible before its stat values are written; the before stat
            // widget is hidden but keeps the values it already had.
            statusValue.gameObject.SetActive(false);
            afterStatusValue.gameObject.SetActive(true);

            // The four new stats are followed by the four before-evolution stats in the same
            // attack, defence, magic attack, magic defence order; swapping the two groups would
            // reverse the comparison.
            afterStatusValue.SetAfterStatusValueView(attackValueNum, defenceValueNum, magicAttackValueNum,
                magicDefenceValueNum, beforeAttackValueNum, beforeDefenceValueNum, beforeMagicAttackValueNum,
                beforeMagicDefenceValueNum);
        }
    }
}
