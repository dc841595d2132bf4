/*
 * Fills and shows the tutorial summon-art confirmation popup from a
 * QuestTutorialConfirmArtPopupParam. It looks up the art's master data for the name, description,
 * SP cost, lead time and effect duration. It explains why the art cannot be used when it is
 * already used or SP is short, and it sizes the frame to the description. It then hands the art
 * and card ids to the prepare button, whose click sends them to OnClickUseArt.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Art;
using Alice.Manager.QuestBattle;
using Alice.View.Common;
using Aries.Common;

namespace Alice.View.QuestBattle
{
    public class QuestTutorialConfirmArtPopupView : PopupView
    {
        private int artMstId;
        private int cardMstId;
        private bool isUsed;
        private bool isPlaying;
        private bool userAlreadyUsedArt;
        [SerializeField] private Text artNameText;
        [SerializeField] private Text artDescriptionText;
        [SerializeField] private Text artTargetAndTimeText;
        [SerializeField] private Text artNeadSP;
        [SerializeField] private Text artPrepareTimeText;
        [SerializeField] private GameObject artAffectTimeObject;
        [SerializeField] private Text artAffectTimeText;
        [SerializeField] private GameObject isUsedReason;
        [SerializeField] private GameObject prepareButtonGroup;
        [SerializeField] private GameObject CloseButton;
        [SerializeField] private GameObject prepareButton;
        [SerializeField] private DetailPopupFrameSize frameSet;
        
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            var param = data as QuestTutorialConfirmArtPopupParam;
            // Any other data type returns without showing the popup.
            if (param == null)
            {
                return;
            }

            isUsed = param.isUsed;
            isPlaying = param.isPlaying;
            userAlreadyUsedArt = param.userAlreadyUsedArt;
            artMstId = param.artMstId;
            cardMstId = param.cardMstId;
            var model = ArtMstModelRepository.Instance.GetByArtId(artMstId);
            
            artNameText.text = "【" + model.Name + "】";
            artDescriptionText.text = model.Description;
            artNeadSP.text = model.Sp.ToString();
            string prepareTime = new TimeSpan(0, 0, model.LeadTime).ToString();
            // Under a day the TimeSpan text is hh:mm:ss, and the first four characters are cut
            // off. Example: 90 seconds give 00:01:30, which is shown as 1:30.
            artPrepareTimeText.text = prepareTime.Substring(4);
            if (isUsed)
            {
                // The reason text follows a fixed priority: the player's own earlier use first,
                // then an ongoing summon, otherwise a same-kind summon already used. Each case
                // hides the prepare buttons and shows only Close.
                if (userAlreadyUsedArt)
                {
                    isUsedReason.GetComponent<Text>().text = "由於自己已經使用過召喚技能，現在無法使用";
                }
                else if (isPlaying)
                {
                    isUsedReason.GetComponent<Text>().text = "由於正在召喚，現在無法使用";
                }
                else
                {
                    isUsedReason.GetComponent<Text>().text = "由於已經使用過同一系統的召喚技能，現在無法使用";
                }
                isUsedReason.SetActive(true);
                prepareButtonGroup.SetActive(false);
                CloseButton.SetActive(true);
            }
            else if (model.Sp > param.currentSp)
            {
                // SP is checked only when the art is not already used, so the used reason wins
                // when both apply. When neither applies, the reason text and both button objects
                // keep the state they already had.
                isUsedReason.GetComponent<Text>().text = "由於SP不足，無法召喚";
                isUsedReason.SetActive(true);
                prepareButtonGroup.SetActive(false);
                CloseButton.SetActive(true);
            }
            // Arts with no lasting effect, meaning a Duration of 0 or less, hide the duration row.
            if (model.Duration > 0)
            {
                string time = new TimeSpan(0, 0, model.Duration).ToString();
                artAffectTimeText.text = time.Substring(4);
                artAffectTimeObject.SetActive(true);
            }
            else
            {
                artAffectTimeObject.SetActive(false);
            }

            frameSet.SetHeight(model.Description.Length, "Art");

            string rangeString;
            // Range types 1 to 4 map to fixed labels; any other value leaves the target label
            // empty.
            switch (model.RangeType)
            {
                case 1:
                    // 1 敵對象
                    rangeString = "敵方全體";
                    break;

                case 2:
                    // 2 味方對象
                    rangeString = "我方全體";
                    break;

                case 3:
                    // 3 敵我方對象
                    rangeString = "敵我方全體";
                    break;
                
                case 4:
                    // 4 能力提昇
                    rangeString = "能力加成";
                    break;

                default:
                    rangeString = string.Empty;
                    break;
            }
            string prepare = new TimeSpan(0, 0, model.LeadTime).ToString();
            // Rich-text color tags make the labels white while the values keep the text's own
            // color; the lead time is cut the same way as above.
            artTargetAndTimeText.text = "<color=white>效果對象：</color>" + rangeString + "\n"
                + "<color=white>召喚必要時間：</color>" + prepare.Substring(4);
            // The ids are set on every Show, so a reused popup sends the art it is currently
            // showing.
            prepareButton.GetComponent<QuestTutorialPrepareArtButton>().artMstId = artMstId;
            prepareButton.GetComponent<QuestTutorialPrepareArtButton>().cardMstId = cardMstId;

            Show(container, action);
        }
    }

    /// <summary>
    /// Plain data passed as the Show argument; currentSp is compared with the art's SP cost.
    /// </summary>
    public class QuestTutorialConfirmArtPopupParam
    {
        public int artMstId;
        public int cardMstId;
        public bool isUsed;
        public int currentSp;
        public bool isPlaying;
        public bool userAlreadyUsedArt;
    }
}
