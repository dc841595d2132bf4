/*
 * Wraps one deck detail record and exposes its ids, skill ids, sub-deck flag and position as
 * read-only properties that read straight from the record. The nested Type enum and the static
 * GetType method map a card type plus a main-or-sub flag to one of six categories, with None for
 * anything else.
 */
using Alice.Data.Deck;
using Alice.Model.Card;

namespace Alice.Model.Deck
{
    public class DeckDetailModel
    {
        /// <summary>
        /// None is the first member, so it is the enum's default value; GetType also returns it for
        /// card types other than Weapon, Protector and Art.
        /// </summary>
        public enum Type
        {
            None,
            MainWeapon,
            MainProtector,
            MainArt,
            SubWeapon,
            SubProtector,
            SubArt,
        }

        public DeckDetailDataRecord deckDetailDataRecord;

        public DeckDetailModel(DeckDetailDataRecord deckDetailDataRecord)
        {
            this.deckDetailDataRecord = deckDetailDataRecord;
        }

        public int DeckDetailDataId
        {
            get { return deckDetailDataRecord.deckDetailDataId; }
        }

        public int DeckDataId
        {
            get { return deckDetailDataRecord.deckDataId; }
        }

        public int CardDataId
        {
            get { return deckDetailDataRecord.cardDataId; }
        }

        public int FrontSkillMstId
        {
            get { return deckDetailDataRecord.frontSkillMstId; }
        }

        public int BackSkillMstId
        {
            get { return deckDetailDataRecord.backSkillMstId; }
        }

        public int AutoSkillMstId
        {
            get { return deckDetailDataRecord.autoSkillMstId; }
        }

        public int QuestSkillMstId
        {
            get { return deckDetailDataRecord.questSkillMstId; }
        }

        public bool IsSubDeck
        {
            get { return deckDetailDataRecord.isSubDeck; }
        }

        public int Position
        {
            get { return deckDetailDataRecord.position; }
        }

        /// <summary>
        /// Example: CardType.Protector with isSubDeck true gives SubProtector, and Weapon with
        /// false gives MainWeapon. This static method takes two arguments, so it overloads rather
        /// than replaces object.GetType(), and parameterless calls still reach System.Object.
        /// </summary>
        public static Type GetType(CardType cardType, bool isSubDeck)
        {
            if (isSubDeck)
            {
                switch (cardType)
                {
                    case CardType.Weapon: return Type.SubWeapon;
                    case CardType.Protector: return Type.SubProtector;
                    case CardType.Art: return Type.SubArt;
                    default:
                        return Type.None;
                }
            }
            else
            {
                switch (cardType)
                {
                    case CardType.Weapon: return Type.MainWeapon;
                    case CardType.Protector: return Type.MainProtector;
                    case CardType.Art: return Type.MainArt;
                    default:
                        return Type.None;
                }
            }
        }
    }
}
