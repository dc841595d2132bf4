/*
 * Fills the confirm popup for one art from a GvgBattleConfirmArtPopupParam and shows it. Show
 * looks up the art model by id and then its card. It writes the name, description, cost and times,
 * and disables the prepare buttons with a reason when the art cannot be used. It sizes the frame
 * by description length and passes the art id to the prepare button. Data of any other type makes
 * Show return without displaying anything.
 */
using System;
using Alice.Model.Card;
using Alice.Model.GvgBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using Venus.View.GvgBattle;
using RenvaNix.Core.Extension;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// GvgBattleArt確認ポップアップ
    /// </summary>
    public class GvgBattleConfirmArtPopupView : PopupView
    {
        #region プロパティ

        private int artMstId = 0;
        private bool isSameKindSummoned = false;
        private bool isNowOnSummon = false;
        private bool isOwnSummoned = false;
        [SerializeField]
        private Text artCardNameText = null;
        [SerializeField]
        private Text artNameText = null;
        [SerializeField]
        private Text artDescriptionText = null;
        [SerializeField]
        private Text artTargetAndTimeText = null;
        [SerializeField]
        private Text artNeadSP = null;
        [SerializeField]
        private Text artPrepareTimeText = null;
        [SerializeField]
        private GameObject artAffectTimeObject = null;
        [SerializeField]
        private Text artAffectTimeText = null;
        [SerializeField]
        private GameObject isUsedReason = null;
        [SerializeField]
        private GameObject prepareButtonGroup = null;
        [SerializeField]
        private GameObject CloseButton = null;
        [SerializeField]
        private GameObject prepareButton = null;
        [SerializeField]
        DetailPopupFrameSize frameSet = null;
        #endregion //プロパティ。

        #region publicメソッド

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            GvgBattleConfirmArtPopupParam param = data as GvgBattleConfirmArtPopupParam;
            if (param == null) return;
            isSameKindSummoned = param.isSameKindSummoned;
            isNowOnSummon = param.isNowOnSummon;
            isOwnSummoned = param.isOwnSummoned;
            artMstId = param.artMstId;
            GvgBattleUserArtModel artModel = GvgBattleUserArtModelRepository.Instance.FindById(artMstId);
            CardModel cardModel = Aries.Common.AriesSingleton<CardModelRepository>.Instance.GetCardModel(artModel.cardMstId);
            // A missing card model leaves the card name blank instead of failing.
            artCardNameText.text = cardModel != null ? cardModel.Name : string.Empty;
            artNameText.text = "【" + artModel.name + "】";
            artDescriptionText.text = artModel.description;
            artNeadSP.text = artModel.useSp.ToString();
            var artPrepareTimeSpan = new System.TimeSpan(0, 0, artModel.leadTime);
            // TimeSpan prints hh:mm:ss and the first four characters are dropped: a leadTime of 90
            // gives 00:01:30, which shows as 1:30.
            artPrepareTimeText.text = artPrepareTimeSpan.ToString().Substring(4);
            // The checks run in this order and only the first match is shown: own summon used,
            // summon in progress, same kind used, then SP below cost (for example, currentSp 20
            // against useSp 30).
            if (isOwnSummoned)
            {
                SetNotAvailable("由於自己已經使用過召喚技能，現在無法使用");
            }
            else if (isNowOnSummon)
            {
                SetNotAvailable("由於正在召喚，現在無法使用");
            }
            else if (isSameKindSummoned)
            {
                SetNotAvailable("由於已經使用過相同系統的召喚技能，現在無法使用");
            }
            else if (param.currentSp < artModel.useSp) //SP不足
            {
                SetNotAvailable("由於SP不足，無法使用");
            }

            // A duration of 0 or less hides the effect-time row.
            if (artModel.duration > 0)
            {
                TimeSpan artAffectTimeSpan = new System.TimeSpan(0, 0, artModel.duration);
                artAffectTimeText.text = artAffectTimeSpan.ToString().Substring(4);
                artAffectTimeObject.SetActive(true);
            }
            else
                artAffectTimeObject.SetActive(false);

            frameSet.SetHeight(artModel.description.Length, "Art");

            // rangeType values 1 to 4 pick fixed target labels; any other value leaves the label
            // empty.
            string target = string.Empty;
            switch (artModel.rangeType)
            {
                case 1:
                    target = "敵方全體";
                    break;
                case 2:
                    target = "我方全體";
                    break;
                case 3:
                    target = "敵我方全體";
                    break;
                case 4:
                    target = "能力加成";
                    break;
            }
            // Uses the same lead time and the same four-character trim as the prepare time, placed
            // after the target in rich text with white labels.
            var artleadTimeSpan = new System.TimeSpan(0, 0, artModel.leadTime);
            artTargetAndTimeText.text =
              "<color=white>效果對象：</color>" + target + "\n" +
              "<color=white>召喚所需時間：</color>" + artleadTimeSpan.ToString().Substring(4);
            // The prepare button receives the same art id that this popup shows.
            prepareButton.GetComponent<GvgBattlePrepareArtButton>().artMstId = artMstId;
            Show(container, action);
        }

        /// <summary>
        /// Hides the prepare buttons and shows the reason and the close button. Nothing in Show
        /// turns these back on, so they keep their prefab state when every check passes.
        /// </summary>
        private void SetNotAvailable(string reasonText)
        {
            isUsedReason.GetComponent<Text>().text = reasonText;
            isUsedReason.SetActive(true);
            prepareButtonGroup.SetActive(false);
            CloseButton.SetActive(true);
        }

        #endregion //publicメソッド。
    }

    /// <summary>
    /// Input the caller fills in: which art to show, the three summon flags, and the current SP
    /// that is compared with the art's cost.
    /// </summary>
    public class GvgBattleConfirmArtPopupParam
    {
        public int artMstId;
        public bool isSameKindSummoned;
        public bool isNowOnSummon;
        public bool isOwnSummoned;
        public int currentSp;
    }
}
