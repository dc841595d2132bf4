/*
 * Lays a deck's cards out into six slot containers: main and support, each for weapon, protector
 * and art. Each container holds its card views as child transforms. Each slot gets a card, is left
 * empty, or is marked disabled once its index reaches that group's limit. The serialized Type
 * picks which CardView initializer is called for every slot.
 */
using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Model.User;
using UnityEngine;

namespace Alice.View.Deck
{
    public class DeckSetCardParts : MonoBehaviour
    {
        /// <summary>
        /// Chooses whether slots are set up with InitializeDeckSetConfirm or InitializeDeckDetail.
        /// </summary>
        public enum Type
        {
            DeckSetConfirm,
            DeckDetail
        }

        [SerializeField] private DeckSetCardParts.Type type = DeckSetCardParts.Type.DeckSetConfirm;

        [SerializeField]
        private Transform mainWeaponList;

        [SerializeField]
        private Transform mainProtectorList;

        [SerializeField]
        private Transform mainArtList;

        [SerializeField]
        private Transform supportWeaponList;

        [SerializeField]
        private Transform supportProtectorList;

        [SerializeField]
        private Transform supportArtList;
        
        public void Initialize(List<CardModel> mainWeaponCardModelList,
            List<CardModel> mainProtectorCardModelList,
            List<CardModel> mainArtCardModelList,
            List<CardModel> subWeaponCardModelList,
            List<CardModel> subProtectorCardModelList,
            List<CardModel> subArtCardModelList,
            UserModel userModel)
        {
            // Main weapons and all three support groups take their limits from the user model,
            // while main protector and main art use fixed limits of 4 and 5.
            SetCardViews(mainWeaponList,
                mainWeaponCardModelList,
                userModel.MaxDeckCardNum);

            SetCardViews(mainProtectorList,
                mainProtectorCardModelList,
                4);

            SetCardViews(mainArtList,
                mainArtCardModelList,
                5);

            SetCardViews(supportWeaponList,
                subWeaponCardModelList,
                userModel.MaxSubDeckCardNum);

            SetCardViews(supportProtectorList,
                subProtectorCardModelList,
                userModel.MaxSubDeckCardNum);

            SetCardViews(supportArtList,
                subArtCardModelList,
                userModel.MaxSubDeckCardNum);
        }

        private void SetCardViews(Transform parentTransform, List<CardModel> cardModelList,
            int maxDeckCardNum)
        {
            // A missing container or a null list leaves that group's slots exactly as they were.
            if (parentTransform == null || cardModelList == null)
            {
                return;
            }
            
            int index = 0;
            // Walks the children in hierarchy order. With 6 slots, 2 cards and a limit of 4, slots
            // 0 and 1 get the cards, slots 2 and 3 stay empty, and slots 4 and 5 are disabled.
            // Cards beyond the child count are not shown.
            foreach (Transform t in parentTransform)
            {
                if (index < cardModelList.Count)
                {
                    InitializeCard(t, cardModelList[index], false);
                }
                else
                {
                    if (index >= maxDeckCardNum)
                    {
                        InitializeCard(t, null, true);
                    }
                    else
                    {
                        InitializeCard(t, null, false);
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Each child is expected to carry a CardView. A null card model marks an empty slot, and
        /// isDisable marks a slot past the limit.
        /// </summary>
        private void InitializeCard(Transform cardTransform, CardModel cardModel, bool isDisable)
        {
            switch (type)
            {
                case Type.DeckSetConfirm:
                    cardTransform.GetComponent<View.Card.CardView>().InitializeDeckSetConfirm(cardModel, isDisable);
                    break;
                case Type.DeckDetail:
                    cardTransform.GetComponent<View.Card.CardView>().InitializeDeckDetail(cardModel, isDisable);
                    break;
            }
        }
    }
}
