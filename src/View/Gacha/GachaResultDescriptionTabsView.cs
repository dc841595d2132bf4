/*
 * Keeps a row of tab views in which one is shown as selected after a click. Init collects the tabs
 * and turns them all off, and OnTabClick turns them all off and then turns on the clicked one.
 * Init has to run before OnTabClick, because the array is only filled there.
 */
namespace Alice.View.Gacha
{
    using UnityEngine;

    using Manager = Alice.Manager;
    using RenvaNix.Util;

    /// <summary>
    /// 卡牌技能界面选择卡牌技能标签菜单
    /// </summary>
    public class GachaResultDescriptionTabsView : MonoBehaviour
    {
        /// <summary>
        /// 卡牌技能选择标签
        /// </summary>
        private GachaResultDescriptionTabView[] gachaResultDescriptionTabViews;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // With no includeInactive argument, only active tab objects are collected, in
            // hierarchy order.
            this.gachaResultDescriptionTabViews = GetComponentsInChildren<GachaResultDescriptionTabView>();

            this.ResetTabs();
        }

        /// <summary>
        /// 重置标签
        /// </summary>
        private void ResetTabs()
        {
            foreach (var item in this.gachaResultDescriptionTabViews)
            {
                item.SetUI(false);
            }
        }

        /// <summary>
        /// 选择卡牌技能标签时(QUEST技能、GVG技能、GVG辅助技能)
        /// </summary>
        /// <param name="skillType">选择的技能标签</param>
        public void OnTabClick(GachaResultCardDescriptionView.GachaResultCardSkillTab skillType)
        {
            this.ResetTabs();
            // The enum's integer value is used as the array index, so the children's order must
            // follow the enum's order; a value past the array's end throws.
            this.gachaResultDescriptionTabViews[(int)skillType].SetUI(true);
        }
    }
}
