/*
 * Shows a card's skills before and after a change side by side, using two sets of eight Text
 * fields. Each set covers quest skill, quest support skill, GvG skill and GvG support skill, each
 * with a name and a level. SetDeckStatusConfirmViewType is the only public method. It picks which
 * rows to write from the new card's type and passes each value through a private setter. Main
 * skill setters log an error and keep the old text when a value is missing, quest support setters
 * blank the row instead, and GvG support setters write whatever they get. Rows that a card type
 * does not use keep their previous contents.
 */
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0414

namespace Alice.View.Deck
{
    public class DeckStatusSkillParts : MonoBehaviour
    {
        /// <summary>
        /// The before group shows the card being replaced and is only written when a base card is
        /// passed.
        /// </summary>
        [Header("変更前")]
        [SerializeField]
        private Text beforeQuestSkillNameValueText = null;

        [SerializeField]
        private Text beforeQuestSkillLevelValueText = null;

        [SerializeField]
        private Text beforeQuestSupportSkillNameValueText = null;

        [SerializeField]
        private Text beforeQuestSupportSkillLevelValueText = null;

        [SerializeField]
        private Text beforeGvgSkillNameValueText = null;

        [SerializeField]
        private Text beforeGvgSkillLevelValueText = null;

        [SerializeField]
        private Text beforeGvgSupportSkillNameValueText = null;

        [SerializeField]
        private Text beforeGvgSupportSkillLevelValueText = null;

        /// <summary>
        /// The after group shows the incoming card and is written for every row that its type uses.
        /// </summary>
        [Header("変更後")]
        [SerializeField]
        private Text afterQuestSkillNameValueText = null;

        [SerializeField]
        private Text afterQuestSkillLevelValueText = null;

        [SerializeField]
        private Text afterQuestSupportSkillNameValueText = null;

        [SerializeField]
        private Text afterQuestSupportSkillLevelValueText = null;

        [SerializeField]
        private Text afterGvgSkillNameValueText = null;

        [SerializeField]
        private Text afterGvgSkillLevelValueText = null;

        [SerializeField]
        private Text afterGvgSupportSkillNameValueText = null;

        [SerializeField]
        private Text afterGvgSupportSkillLevelValueText = null;

        /// <summary>
        /// newCardModel must not be null because its CardType is read at once. baseCardModel may be
        /// null, meaning there is no card to replace, and then the before rows keep their earlier
        /// text. A CardType outside the three cases below writes nothing.
        /// </summary>
        public void SetDeckStatusConfirmViewType(CardModel baseCardModel, CardModel newCardModel)
        {
            switch (newCardModel.CardType)
            {
                // A Weapon fills the quest skill rows from QuestSkill, the GvG skill rows from
                // FrontSkill and the GvG support rows from AutoSkill. It leaves the quest support
                // rows alone.
                case CardType.Weapon:
                    if (baseCardModel != null)
                    {
                        SetBeforeQuestSkillNameValueView(baseCardModel.QuestSkillName);
                        SetBeforeQuestSkillLevelValueView(baseCardModel.QuestSkillLevel);
                        SetBeforeGvgSkillNameValueView(baseCardModel.FrontSkillName);
                        SetBeforeGvgSkillLevelValueView(baseCardModel.FrontSkillLevel);
                        SetBeforeGvgSupportSkillNameValueView(baseCardModel.AutoSkillName);
                        SetBeforeGvgSupportSkillLevelValueView(baseCardModel.AutoSkillLevel);
                    }

                    SetAfterQuestSkillNameValueView(newCardModel.QuestSkillName);
                    SetAfterQuestSkillLevelValueView(newCardModel.QuestSkillLevel);
                    SetAfterGvgSkillNameValueView(newCardModel.FrontSkillName);
                    SetAfterGvgSkillLevelValueView(newCardModel.FrontSkillLevel);
                    SetAfterGvgSupportSkillNameValueView(newCardModel.AutoSkillName);
                    SetAfterGvgSupportSkillLevelValueView(newCardModel.AutoSkillLevel);
                    break;
                // A Protector writes only its ProtectorSkill, and only into the quest support
                // rows.
                case CardType.Protector:
                    if (baseCardModel != null)
                    {
                        SetBeforeQuestSupportSkillNameValueView(baseCardModel.ProtectorSkillName);
                        SetBeforeQuestSupportSkillLevelValueView(baseCardModel.ProtectorSkillLevel);
                    }

                    SetAfterQuestSupportSkillNameValueView(newCardModel.ProtectorSkillName);
                    SetAfterQuestSupportSkillLevelValueView(newCardModel.ProtectorSkillLevel);
                    break;
                // An Art card writes names only. The level Texts keep whatever an earlier call
                // left in them, for example a weapon's skill level.
                case CardType.Art:
                    if (baseCardModel != null)
                    {
                        SetBeforeQuestSkillNameValueView(baseCardModel.QuestArtName);
                        SetBeforeGvgSkillNameValueView(baseCardModel.GvGArtName);
                    }

                    SetAfterQuestSkillNameValueView(newCardModel.QuestArtName);
                    SetAfterGvgSkillNameValueView(newCardModel.GvGArtName);
                    break;
            }
        }
        
        /// <summary>
        /// An empty or null name logs an error and leaves the previous name showing, unlike the
        /// support setters further down, which blank the row.
        /// </summary>
        private void SetBeforeQuestSkillNameValueView(string beforeQuestSkillNameValueString)
        {
            if (string.IsNullOrEmpty(beforeQuestSkillNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            beforeQuestSkillNameValueText.text = beforeQuestSkillNameValueString;
        }

        /// <summary>
        /// Only negatives are refused here, so a quest skill level of 0 is written as "0".
        /// </summary>
        private void SetBeforeQuestSkillLevelValueView(int beforeQuestSkillLevelValueNum)
        {
            if (beforeQuestSkillLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            beforeQuestSkillLevelValueText.text = beforeQuestSkillLevelValueNum.ToString();
        }

        private void SetAfterQuestSkillNameValueView(string afterQuestSkillNameValueString)
        {
            if (string.IsNullOrEmpty(afterQuestSkillNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            afterQuestSkillNameValueText.text = afterQuestSkillNameValueString;
        }

        private void SetAfterQuestSkillLevelValueView(int afterQuestSkillLevelValueNum)
        {
            if (afterQuestSkillLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            afterQuestSkillLevelValueText.text = afterQuestSkillLevelValueNum.ToString();
        }

        private void SetBeforeQuestSupportSkillNameValueView(string beforeQuestSupportSkillNameValueString)
        {
            //Optional値なのでNullがありえる
            if (string.IsNullOrEmpty(beforeQuestSupportSkillNameValueString))
            {
                beforeQuestSupportSkillNameValueText.text = string.Empty;
                return;
            }

            beforeQuestSupportSkillNameValueText.text = beforeQuestSupportSkillNameValueString;
        }

        /// <summary>
        /// Only a negative level blanks this row; a level of 0 is written as "0".
        /// </summary>
        private void SetBeforeQuestSupportSkillLevelValueView(int beforeQuestSupportSkillLevelValueNum)
        {
            //Optional値なので0以下がありえる
            if (beforeQuestSupportSkillLevelValueNum < 0)
            {
                beforeQuestSupportSkillLevelValueText.text = string.Empty;
                return;
            }

            beforeQuestSupportSkillLevelValueText.text = beforeQuestSupportSkillLevelValueNum.ToString();
        }

        private void SetAfterQuestSupportSkillNameValueView(string afterQuestSupportSkillNameValueString)
        {
            //Optional値なのでNullがありえる
            if (string.IsNullOrEmpty(afterQuestSupportSkillNameValueString))
            {
                afterQuestSupportSkillNameValueText.text = string.Empty;
                return;
            }

            afterQuestSupportSkillNameValueText.text = afterQuestSupportSkillNameValueString;
        }

        /// <summary>
        /// This check also blanks the row for 0, so a level of 0 leaves the Text empty, while 5 is
        /// shown as "5".
        /// </summary>
        private void SetAfterQuestSupportSkillLevelValueView(int afterQuestSupportSkillLevelValueNum)
        {
            //Optional値なので0以下がありえる
            if (afterQuestSupportSkillLevelValueNum <= 0)
            {
                afterQuestSupportSkillLevelValueText.text = string.Empty;
                return;
            }

            afterQuestSupportSkillLevelValueText.text = afterQuestSupportSkillLevelValueNum.ToString();
        }

        private void SetBeforeGvgSkillNameValueView(string beforeGvgSkillNameValueString)
        {
            if (string.IsNullOrEmpty(beforeGvgSkillNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            beforeGvgSkillNameValueText.text = beforeGvgSkillNameValueString;
        }

        /// <summary>
        /// Both GvG skill level setters refuse 0 as well as negatives, so a level of 0 logs an
        /// error and keeps the previous number.
        /// </summary>
        private void SetBeforeGvgSkillLevelValueView(int beforeGvgSkillLevelValueNum)
        {
            if (beforeGvgSkillLevelValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            beforeGvgSkillLevelValueText.text = beforeGvgSkillLevelValueNum.ToString();
        }

        private void SetAfterGvgSkillNameValueView(string afterGvgSkillNameValueString)
        {
            if (string.IsNullOrEmpty(afterGvgSkillNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            afterGvgSkillNameValueText.text = afterGvgSkillNameValueString;
        }

        private void SetAfterGvgSkillLevelValueView(int afterGvgSkillLevelValueNum)
        {
            if (afterGvgSkillLevelValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            afterGvgSkillLevelValueText.text = afterGvgSkillLevelValueNum.ToString();
        }

        /// <summary>
        /// There is no check, so the base card's AutoSkillName is assigned exactly as it arrives,
        /// including null or empty.
        /// </summary>
        private void SetBeforeGvgSupportSkillNameValueView(string beforeGvgSupportSkillNameValueString)
        {
            //サポート枠なので値が帰ってこない場合もある
            beforeGvgSupportSkillNameValueText.text = beforeGvgSupportSkillNameValueString;
        }

        /// <summary>
        /// Any int is printed unchanged, so 0 shows as "0" and -1 as "-1".
        /// </summary>
        private void SetBeforeGvgSupportSkillLevelValueView(int beforeGvgSupportSkillLevelValueNum)
        {
            //サポート枠なので値が帰ってこない場合もある
            beforeGvgSupportSkillLevelValueText.text = beforeGvgSupportSkillLevelValueNum.ToString();
        }

        /// <summary>
        /// As with the before row, the new card's AutoSkillName is written with no check.
        /// </summary>
        private void SetAfterGvgSupportSkillNameValueView(string afterGvgSupportSkillNameValueString)
        {
            //サポート枠なので値が帰ってこない場合もある
            afterGvgSupportSkillNameValueText.text = afterGvgSupportSkillNameValueString;
        }

        /// <summary>
        /// Like the before level, any int including 0 or a negative is printed as it is.
        /// </summary>
        private void SetAfterGvgSupportSkillLevelValueView(int afterGvgSupportSkillLevelValueNum)
        {
            //サポート枠なので値が帰ってこない場合もある
            afterGvgSupportSkillLevelValueText.text = afterGvgSupportSkillLevelValueNum.ToString();
        }
    }
}
