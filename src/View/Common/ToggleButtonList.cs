/*
 * Keeps a group of card-type buttons mutually exclusive: a press shows only that button's
 * selectedImage, and SetButton makes the same choice by CardType instead.
 */
using Alice.View.Card;
using Alice.Model.Card;
using UnityEngine;
using RenvaNix.Core.Extension;

namespace Alice.View.Common
{
    public class ToggleButtonList : MonoBehaviour
    {
        public ToggleButton[] toggleButtonList = default;

        private void Awake()
        {
            // The index is passed as a parameter to AddListenerToButton, so each click delegate
            // keeps its own index value.
            toggleButtonList.For((elem, ind) => AddListenerToButton(ind));
        }

        public void SetButton(CardType cardType)
        {
            toggleButtonList.ForEach(x =>
            {
                // If no button matches cardType, every image is hidden; if several match, all of
                // them show.
                x.selectedImage.SetActive(x.selectButton.ButtonCardType == cardType);
            });
        }

        private void AddListenerToButton(int index)
        {
            toggleButtonList[index].selectButton.SelectButton.onClick.AddListener(delegate { UpdateView(index); });
        }

        private void UpdateView(int index)
        {
            toggleButtonList.For((elem, ind) => elem.selectedImage.SetActive(ind == index));
        }
    }

    /// <summary>
    /// Serializable so that each button and image pair can be edited as an array element in the
    /// inspector.
    /// </summary>
    [System.Serializable]
    public class ToggleButton
    {
        public CardTypeSelectButton selectButton;
        public GameObject selectedImage;
    }
}
