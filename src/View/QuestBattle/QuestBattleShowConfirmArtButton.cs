/*
 * Battle button for one summon art. Init sets its id, image and label. SetArtButton records why
 * the art may be unavailable and shows the dark mask and self-used mark to match. A click
 * highlights the button and passes the id and those three flags to OnClickShowArtDetail, and Close
 * removes the highlight again.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Manager.QuestBattle;
using Alice.EventHandler.QuestBattle;
using Alice.View.Common;

namespace Alice.View.QuestBattle
{
    public class QuestBattleShowConfirmArtButton : BaseButton<IQuestBattleUiEventHandler>
    {
        [SerializeField] private Image artImage;
        [SerializeField] private Text artButtonText;
        [SerializeField] private GameObject blackMask;
        [SerializeField] private GameObject selfUsed;
        [SerializeField] private GameObject artButtonSelected;

        private int artMstId;
        private bool isNowOnSummon;
        private bool isOwnSummoned;
        private bool isSameKindSummoned;

        public int ArtMstId { get { return artMstId; } }

        public void Init(int artMstId, Sprite sprite, string text)
        {
            this.artMstId = artMstId;
            artImage.sprite = sprite;
            artButtonText.text = text;
        }

        public void SetArtButton(bool isNowOnSummon, bool isOwnSummoned, bool isSameKindSummoned)
        {
            this.isNowOnSummon = isNowOnSummon;
            this.isOwnSummoned = isOwnSummoned;
            this.isSameKindSummoned = isSameKindSummoned;

            // The mask covers the button when any of the three flags is set; the separate mark
            // appears only for the same-kind case.
            blackMask.SetActive(isOwnSummoned || isNowOnSummon || isSameKindSummoned);
            selfUsed.SetActive(isSameKindSummoned);
        }

        public void Close()
        {
            artButtonSelected.SetActive(false);
        }

        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            // Checked at click time so that a button disabled elsewhere neither shows the
            // highlight nor opens the details.
            if (GetComponent<Button>().interactable == false)
            {
                return;
            }
            artButtonSelected.SetActive(true);
            controller.OnClickShowArtDetail(artMstId, isSameKindSummoned, isNowOnSummon, isOwnSummoned);
        }
    }
}
