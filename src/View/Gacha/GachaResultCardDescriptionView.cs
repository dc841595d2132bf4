/*
 * Skill part of the gacha card detail, with one tab per skill set. Awake binds each tab button to
 * OnTabClick, passing the tab whose value equals the button's array index. SetUI stores the card
 * and the isArt flag, resets the tab menu and selects Quest. OnTabClick passes the chosen tab to
 * both the tab menu and the skill description, along with the stored card and flag.
 */
namespace Alice.View.Gacha
{
    using Alice.Model.Card;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 卡牌技能界面（技能标签菜单和技能说明）
    /// </summary>
    public class GachaResultCardDescriptionView : MonoBehaviour
    {
        /// <summary>
        /// 卡牌技能标签（顺序与标签子物体顺序一致）
        /// </summary>
        public enum GachaResultCardSkillTab
        {
            Quest = 0,
            Gvg,
            GvgSupport,
        }

        /// <summary>
        /// 技能标签菜单
        /// </summary>
        [SerializeField]
        private GachaResultDescriptionTabsView gachaResultDescriptionTabsView = null;

        /// <summary>
        /// 技能说明
        /// </summary>
        [SerializeField]
        private GachaResultSkillDescriptionView gachaResultSkillDescriptionView = null;

        /// <summary>
        /// 标签按钮（顺序与 GachaResultCardSkillTab 一致）
        /// </summary>
        [SerializeField]
        private Button[] tabButtons = null;

        private CardModel cardModel;

        private bool isArt;

        /// <summary>
        /// Awake runs once per object, so each button gets a single listener.
        /// </summary>
        private void Awake()
        {
            if (this.tabButtons == null)
            {
                return;
            }
            for (int i = 0; i < this.tabButtons.Length; i++)
            {
                // Copied to a local inside the loop because a lambda that captured i would see the
                // loop's final value for every button.
                var skillType = (GachaResultCardSkillTab)i;
                this.tabButtons[i].onClick.AddListener(() => this.OnTabClick(skillType));
            }
        }

        /// <summary>
        /// 设置卡牌技能界面，首先显示QUEST技能
        /// </summary>
        public void SetUI(CardModel cardModel, bool isArt)
        {
            this.cardModel = cardModel;
            this.isArt = isArt;
            this.gachaResultDescriptionTabsView.Init();
            this.OnTabClick(GachaResultCardSkillTab.Quest);
        }

        /// <summary>
        /// 选择卡牌技能标签时
        /// </summary>
        public void OnTabClick(GachaResultCardSkillTab skillType)
        {
            // Clicks before SetUI, or after SetUI with a null card, do nothing.
            if (this.cardModel == null)
            {
                return;
            }
            this.gachaResultDescriptionTabsView.OnTabClick(skillType);
            this.gachaResultSkillDescriptionView.SetUI(this.cardModel, skillType, this.isArt);
        }
    }
}
