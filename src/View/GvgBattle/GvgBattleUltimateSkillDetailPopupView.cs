/*
 * Popup that shows an ultimate skill's name, description and summon face. Show<T> unpacks a
 * GvgBattleUltimatePopupParam, opens the popup through the base Show, then fills the texts from
 * the art master repository. When no master row exists, the face, alert and texts keep whatever
 * they held before.
 */
using Alice.View.Common;
using UnityEngine.UI;
using UnityEngine;
using Alice.Model.Art;
using RenvaNix.Core.Extension;
using Aries.Common;
using System;

namespace Alice.View.GvgBattle
{
    public class GvgBattleUltimateSkillDetailPopupView : PopupView
    {
        [SerializeField]
        private DetailPopupFrameSize frameSet;

        [SerializeField]
        private Text skillNameText;

        [SerializeField]
        private Text skillDescriptionText;

        [SerializeField]
        private Image summonface;

        [SerializeField]
        private GameObject alertMessage;

        private int ultimateArtMstId;

        private Sprite faceImage;

        private bool isBuff;

        private string rangeTypeText;

        /// <summary>
        /// data must be a GvgBattleUltimatePopupParam, because each field read casts it with as.
        /// </summary>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // 画面表示処理
            ultimateArtMstId = (data as GvgBattleUltimatePopupParam).ultimateArtMstId;
            faceImage = (data as GvgBattleUltimatePopupParam).faceImage;
            isBuff = (data as GvgBattleUltimatePopupParam).isBuff;
            // The base Show runs before SkillDataInput, so the texts are written into the popup
            // after it is already open.
            Show(container, action);
            SkillDataInput();
        }

        private void SkillDataInput()
        {
            Debug.Log("SkillDataInput ".WithColor("lime") + ultimateArtMstId);

            // マスタデータ取得
            var ultimateSkillMstModel = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(ultimateArtMstId);
            if (ultimateSkillMstModel == null || !ultimateSkillMstModel.isMstExist) { return; }

            // データ表示
            summonface.sprite = faceImage;
            // alertMessage is shown only for buff skills.
            alertMessage.SetActive(isBuff);
            skillNameText.text = ultimateSkillMstModel.Name;
            skillDescriptionText.text = ultimateSkillMstModel.Description;
        }
    }

    /// <summary>
    /// Payload passed as data to Show&lt;T&gt;: the art master id to look up, the face sprite and
    /// the buff flag.
    /// </summary>
    public class GvgBattleUltimatePopupParam
    {
        public int ultimateArtMstId;
        public Sprite faceImage;
        public bool isBuff;
    }
}
