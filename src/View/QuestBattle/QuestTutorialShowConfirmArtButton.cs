/*
 * Tutorial art button whose ids, image, label and highlight are set or reached through its
 * properties. A click shows the highlight, disables the button and asks the tutorial handler to
 * show the art's details.
 */
using Alice.Manager.QuestBattle;
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler.QuestBattle;
using Alice.View.Common;

namespace Alice.View.QuestBattle
{
    public class QuestTutorialShowConfirmArtButton : BaseButton<IQuestTutorialEventHandler>
    {
        private int artMstId;
        private int cardMstId;
        [SerializeField] private Image artImage;
        [SerializeField] private Text artButtonText;
        [SerializeField] private GameObject artButtonSelected;
        [SerializeField] private GameObject selfUsed;

        public int ArtMstId { get { return artMstId; } set { artMstId = value; } }
        public int CardMstId { get { return cardMstId; } set { cardMstId = value; } }

        public Image ArtImage { get { return artImage; } }
        public Text ArtButtonText { get { return artButtonText; } }
        public GameObject ArtButtonSelected { get { return artButtonSelected; } }
        
        public override void Execute(IQuestTutorialEventHandler controller)
        {
            if (GetComponent<Button>().interactable == false)
            {
                return;
            }

            // The highlight object is optional and is skipped when unassigned.
            if (artButtonSelected != null)
            {
                artButtonSelected.SetActive(true);
            }
            
            // Disabling before the call makes further taps return early until other code
            // re-enables the button.
            GetComponent<Button>().interactable = false;
            controller.OnClickShowArtDetail(artMstId, cardMstId);
        }
    }
}
