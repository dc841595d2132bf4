/*
 * Popup that on Start writes a fixed warning body text, with its middle clause colored by
 * ViewDefine.ColorText.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Transfer
{
    // 警告を説明するためのClass
    public class TransferConsentConfirmPopupParts : Alice.View.Common.PopupView
    {
        [SerializeField]
        private Text commonQuestionPopupDescriptionText; // *付き文章を含む本文

        void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            SetDataChangeConsentConfirmView();
        }

        public void SetDataChangeConsentConfirmView()
        {
            // Runs on every Initialize, so calling it again rewrites the same text.
            this.commonQuestionPopupDescriptionText.text = "若是在iOS和Android不同系統間進行遊戲繼承，\n" + Alice.Config.ViewDefine.ColorText("付費魔晶石將被轉換為免費魔晶石，","B42F00") + "請您見諒。";
        }
    }    
}
