/*
 * Exposes a condition's serialized icon and text through read-only properties so other code can
 * fill them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    public class GvgBattleConditionView : MonoBehaviour
    {
        [SerializeField]
        private Image conditionIcon;
        [SerializeField]
        private Text conditionText;

        public Image ConditionIcon { get { return conditionIcon; } }
        public Text ConditionText { get { return conditionText; } }
    }
}
