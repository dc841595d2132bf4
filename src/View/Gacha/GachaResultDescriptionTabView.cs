namespace Alice.View.Gacha
{
    using UnityEngine;

    /// <summary>
    /// 卡牌技能界面选择卡牌技能标签界面
    /// </summary>
    public class GachaResultDescriptionTabView : MonoBehaviour
    {
        /// <summary>
        /// 界面选中状态
        /// </summary>
        [SerializeField]
        private GameObject tabOn = null;

        /// <summary>
        /// 界面没选中状态
        /// </summary>
        [SerializeField]
        private GameObject tabOff = null;

        /// <summary>
        /// 设置卡牌技能界面
        /// </summary>
        /// <param name="isOn">选中标识 true为选中</param>
        public void SetUI(bool isOn)
        {
            // Exactly one of the two state objects is active at a time.
            this.tabOn.SetActive(isOn);
            this.tabOff.SetActive(!isOn);
        }
    }
}
