/*
 * Confirmation popup for spending coins on stamina recovery. Show takes the coin flag, owned count
 * and cost from InitData. Initialize then passes the flag to the OK button's StaminaRecoverButton
 * and fills either the spend view or the not-enough view. Only data of type InitData leads to the
 * base Show call.
 */
using Alice.Config;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class UseCurrentCoinConfirmPopupParts : PopupView
    {
        public class InitData
        {
            public bool isEnoughCoin;
            
            public int possessionCoinNum;
            
            public int useCoinNum;

            public InitData(bool isEnoughCoin, int possessionCoinNum, int useCoinNum)
            {
                this.isEnoughCoin = isEnoughCoin;
                this.possessionCoinNum = possessionCoinNum;
                this.useCoinNum = useCoinNum;
            }
        }
        
        [Header("アイテム名")] 
        [SerializeField] private Text currentCoinDescriptionValueText;
        
        [SerializeField]
        [Header("確認テキスト")] 
        private Text useCurrentCoinConfirmValueText;
        
        [Header("所持数")]
        [SerializeField] private GameObject countParts;
        
        [SerializeField]
        [Header("現在の所持数")] 
        private Text beforeCountValueText;
        
        [Header("使用後の所持数")]
        [SerializeField] private Text afterCountValueText;
        
        [Header("不足時の表示")]
        [SerializeField] private Text notEnoughCurrentCoinText;
        
        [Header("OKボタン")]
        [SerializeField] private GameObject okButton;
        
        [SerializeField]
        [Header("OKボタンテキスト")] 
        private Text okButtonText;

        private bool isEnoughCoin;
        
        private int possessionCoinNum;

        private int useCoinNum;
        
        public override void Show<T>(Transform container, T data, System.Action action = null)
        {
            if (data is InitData)
            {
                var initData = data as InitData;

                isEnoughCoin = initData.isEnoughCoin;
                possessionCoinNum = initData.possessionCoinNum;
                useCoinNum = initData.useCoinNum;
                
                Initialize();
                base.Show(container, data, action);
            }
        }
        
        public void Initialize()
        {
            // The OK button must carry a StaminaRecoverButton, and the flag given here is what the
            // click handler receives.
            okButton.GetComponent<StaminaRecoverButton>().SetData(isEnoughCoin);

            if (isEnoughCoin)
            {
                // The after-spend count is owned minus cost, e.g. 500 owned and 100 used shows 500
                // before and 400 after.
                SetUseCurrentCoinConfirmPopupView(useCoinNum, possessionCoinNum, possessionCoinNum - useCoinNum);
            }
            else
            {
                SetnotEnoughCurrentCoinConfirmPopupView(useCoinNum, possessionCoinNum, possessionCoinNum - useCoinNum);
            }
        }

        /// <summary>
        /// Shows the confirmation text and the before/after counts and hides the shortage message.
        /// The cost fills the format placeholder of both texts.
        /// </summary>
        public void SetUseCurrentCoinConfirmPopupView(int useCurrentCoinConfirmValueNum, int beforeCountValueNum, int afterCountValueNum)
        {
            useCurrentCoinConfirmValueText.gameObject.SetActive(true);
            countParts.gameObject.SetActive(true);
            notEnoughCurrentCoinText.gameObject.SetActive(false);

            currentCoinDescriptionValueText.text = string.Format(QuestOutBattleDefine.useCoinPopupContentText, useCurrentCoinConfirmValueNum);
            useCurrentCoinConfirmValueText.text = string.Format(QuestOutBattleDefine.useCoinCoinConfirmText, useCurrentCoinConfirmValueNum);
            beforeCountValueText.text = beforeCountValueNum.ToString("#,0");
            afterCountValueText.text = afterCountValueNum.ToString("#,0");
            okButtonText.text = QuestOutBattleDefine.useCoinCoinConfirmButtonText;
        }

        /// <summary>
        /// Hides the counts and the confirmation text and shows the shortage message with its own
        /// OK label. The description text still shows the cost.
        /// </summary>
        public void SetnotEnoughCurrentCoinConfirmPopupView(int useCurrentCoinConfirmValueNum, int beforeCountValueNum, int afterCountValueNum)
        {
            useCurrentCoinConfirmValueText.gameObject.SetActive(false);
            countParts.gameObject.SetActive(false);
            notEnoughCurrentCoinText.gameObject.SetActive(true);
            
            currentCoinDescriptionValueText.text = string.Format(QuestOutBattleDefine.useCoinPopupContentText, useCurrentCoinConfirmValueNum);
            notEnoughCurrentCoinText.text = QuestOutBattleDefine.notEnoughCoinCoinText;
            okButtonText.text = QuestOutBattleDefine.notEnoughCoinCoinButtonText;
        }
    }
}
