/*
 * A popup view holding serialized references to the before/after toggle buttons and the skill
 * parts for a card's skill details.
 */
using UnityEngine;
using Alice.View.Common;

namespace Alice.View.Deck
{
    /// <summary>
    /// カードスキル詳細ポップアップ.
    /// </summary>
    public class DeckCardSkillDetailPopupView : PopupView
    {
        [Header(">> 初期化")]
        [Header("変更前後表示切替")]
        [SerializeField]
        private DeckCardSkillDetailChangeButtonParts deckCardSkillDetailChangeButtonParts;

        [Header("スキル表示")]
        [SerializeField]
        private DeckCardSkillDetailParts deckCardSkillDetailParts;
    }
}
