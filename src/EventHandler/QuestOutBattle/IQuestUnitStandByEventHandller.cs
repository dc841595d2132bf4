/*
 * Declares the standby screen calls: start and reward list take no arguments, while the deck
 * detail and weapon special effect buttons pass the DeckModel they were pressed for.
 */
using Alice.Model.Deck;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestUnitStandByEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// スタートボタン押下時のイベント
        /// </summary>
        void OnClickStartButton();

        /// <summary>
        /// 報酬一覧ボタン押下時のイベント
        /// </summary>
        void OnClickRewardDetailButton();

        /// <summary>
        /// デッキキャラクター画像押下時
        /// </summary>
        void OnClickDeckDetailButton(DeckModel deckModel);

        /// <summary>
        /// 武器スキル発動条件の横の's'押下時
        /// </summary>
        void OnClickWeaponSpecialEffectButton(DeckModel deckModel);
    }
}
