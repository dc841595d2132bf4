/*
 * Switches one detail area between two sibling panels, the card status panel and the job status
 * panel. Each Set method hides the other panel first, fills the chosen one, then activates it, so
 * after either call only one of the two is shown.
 */
namespace Alice.View.Gacha
{
    using Alice.Model.Card;
    using UnityEngine;

    /// <summary>
    /// 卡牌详细档案面板，包括属性类卡牌和技能类卡牌
    /// </summary>
    public class GachaResultCardDetailView : MonoBehaviour
    {
        /// <summary>
        /// 卡牌属性界面
        /// </summary>
        [SerializeField]
        private GachaResultCardDetailStatusView gachaResultCardDetailStatusView = null;

        /// <summary>
        /// 职业属性界面
        /// </summary>
        [SerializeField]
        private GachaResultCardDetailJobStatusView gachaResultCardDetailJobStatusView = null;

        /// <summary>
        /// 设置属性界面
        /// </summary>
        /// <param name="cardMstModel">卡牌资料</param>
        public void SetCardDetailUI(CardMstModel cardMstModel)
        {
            // Filling happens before activation, so the panel already holds the new data when it
            // becomes visible.
            this.gachaResultCardDetailJobStatusView.gameObject.SetActive(false);
            this.gachaResultCardDetailStatusView.SetUI(cardMstModel);
            this.gachaResultCardDetailStatusView.gameObject.SetActive(true);
        }

        /// <summary>
        /// 设置职业属性界面
        /// </summary>
        /// <param name="cardMstModel">卡牌资料</param>
        public void SetCardDetailJobUI(CardMstModel cardMstModel)
        {
            this.gachaResultCardDetailStatusView.gameObject.SetActive(false);
            this.gachaResultCardDetailJobStatusView.SetStatusUI(cardMstModel);
            this.gachaResultCardDetailJobStatusView.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only replaces the job panel's image; it neither fills the status nor changes which panel
        /// is active, so it goes together with SetCardDetailJobUI.
        /// </summary>
        public void SetCardDetailJobImage(Sprite cardSprite)
        {
            this.gachaResultCardDetailJobStatusView.SetImageUI(cardSprite);
        }
    }
}
