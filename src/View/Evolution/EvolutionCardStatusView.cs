/*
 * Holds inspector references to before and after views of equipment name, level, max level and
 * status. It has no methods, so nothing here reads or writes them.
 */
using UnityEngine;
using Alice.View.Card;

namespace Alice.View.Evolution
{
    public class EvolutionCardStatusView : MonoBehaviour
    {
        [Header("装備名")]
        [SerializeField] private CardName cardName;
        [SerializeField] private AfterCardName afterCardName;

        [Header("レベル")]
        [SerializeField] private LevelValue levelValue;
        [SerializeField] private LevelMaxValue levelMaxValue;
        [SerializeField] private AfterLevelValue afterLevelValue;
        [SerializeField] private AfterLevelMaxValue afterLevelMaxValue;

        [Header("ステータス")]
        [SerializeField] private StatusValue statusValue;
        /// <summary>
        /// The after-evolution counterpart of statusValue.
        /// </summary>
        [Header("進化後ステータス")]
        [SerializeField] private AfterStatusValue afterStatusValue;
    }
}
