/*
 * Holds Inspector links to before-evolution and after-evolution name, level, max level and stat
 * widgets, grouped by Header labels. It declares no methods, so nothing in it writes to these
 * widgets or switches them on and off.
 */
using Alice.View.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    /// <summary>
    /// Any code that needs these widgets must reach them some other way, since every field is
    /// private and has no accessor.
    /// </summary>
    public class EvolutionStatusView : MonoBehaviour
    {
        [SerializeField] [Header("名前")]
        private CardName cardName;

        [SerializeField] private AfterCardName afterCardName;
        [SerializeField] [Header("レベル")] 
        private LevelValue levelValue;

        [SerializeField] private LevelMaxValue levelMaxValue;
        [SerializeField] [Header("進化後レベル")] 
        private AfterLevelValue afterLevelValue;

        [SerializeField] private AfterLevelMaxValue afterLevelMaxValue;
        [Header("ステータス")]
        [SerializeField] 
        private StatusValue statusValue;

        [Header("進化後ステータス")]
        [SerializeField] 
        private AfterStatusValue afterStatusValue;
    }
}
