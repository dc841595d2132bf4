/*
 * Fills the arena support skill block with fixed literal name, SP, attack range and detail text
 * when the component starts. It uses no card data and has no before/after-evolution variant.
 */
using Alice.View.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class GvgSupportSkillStatusView : MonoBehaviour
    {
        [SerializeField]
        [Header("コロシアム補助スキル")]
        private GvgSupportSkillNameValue gvgSupportSkillNameValue;
        [SerializeField] private GvgSupportSkillSpValue gvgSupportSkillSpValue;
        [SerializeField] private GvgSupportSkillAttackRangeValue gvgSupportSkillAttackRangeValue;
        [SerializeField] private GvgSupportSkillDetailValue gvgSupportSkillDetailValue;

        private void Start()
        {
            Initialize();
        }

        /// <summary>
        /// Public, so it can be called again; each call writes the same four values, with SP 11.
        /// </summary>
        public void Initialize()
        {
            gvgSupportSkillNameValue.SetGvgSupportSkillNameValueView("競技場輔助技能名稱");
            gvgSupportSkillSpValue.SetGvgSupportSkillSpValueView(11);
            gvgSupportSkillAttackRangeValue.SetGvgSupportSkillAttackRangeValueView("競技場輔助技能攻擊範圍");
            gvgSupportSkillDetailValue.SetGvgSupportSkillDetailValueView("競技場輔助技能內容");
        }
    }
}
