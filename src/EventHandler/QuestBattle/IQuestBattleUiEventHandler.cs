/*
 * Declares the quest battle UI calls: art and skill buttons, detail popups, reward updates, status
 * bar setup and teardown, HP update locking, retire and continue popups, and time over. Asset and
 * conversation queries answer through callback parameters because every call returns void.
 */
using System.Collections.Generic;
using Alice.Manager.QuestBattle;
using Alice.View.Character;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using Alice.Config.Battle;

namespace Alice.EventHandler.QuestBattle
{
    /// <summary>
    /// クエストバトル　ControllerのUiハンドラ、UiManagerのハンドラである
    /// QuestBattleのUiが増えた場合こちらに処理を追加で
    /// </summary>
    public interface IQuestBattleUiEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// Passes the UI manager itself to the receiver, in the same way the play handler's
        /// OnSendInstance passes QuestBattlePlayManager.
        /// </summary>
        void OnSendInstance(QuestBattleUiManager uiManager);
        void OnClearPopup();
        void OnClickUseArt(int artMstId);
        void OnArtPopupClose();
        void OnConversationCheck(Action<int> callback);
        void OnGetDeckArtAsset(Action<Sprite> callback, int cardMstId);
        void OnSkillArtChangeCheck(bool change);
        void OnSkillNameView(bool isOwn, int rarity, string skillName);
        void OnUpdateReward(int addGold, int addSilver, int addBronze);
        void OnInitCharacterStatus(int statusBarNum, int userId, QuestCharacterActionView characterAction, SideType sideType);      
        void OnDestroyCharacterStatus(QuestCharacterStatusUiView characterStatus);
        /// <summary>
        /// Takes any sequence of user ids, so one call can lock HP updates for several members;
        /// OnUnlockUpdateHpData takes the same kind of sequence.
        /// </summary>
        void OnLockUpdateHpData(IEnumerable<int> userIdItr);
        void OnUnlockUpdateHpData(IEnumerable<int> userIdItr);
        void OnUserDiePopup(bool isActive);
        void OnClickShowSkillDetail(int cardDataId);
        void OnClickShowArtDetail(int artMstId,bool isSameKindSummoned, bool isNowOnSummon, bool isOwnSummoned);
        void OnClickUseNormalAttack();
        void OnClickUseSkillAttack(int cardDataId);
        /// <summary>
        /// Kept apart from OnClickUseSkillAttack, which takes the same card data id, so auto play
        /// and a tap arrive as different calls.
        /// </summary>
        void OnUseSkillAttackWhenAuto(int cardDataId);
        void OnClickSupplyCard();
        void OnClickChangeAiMode();
        void OnShowSummonSkillDetail(int artMstId, bool isOwn, int usedPlayerID);
        void OnClickShowRetirePopup();
        void OnClickConfirmRetireNo();
        void OnClickConfirmContinueYes();
        void OnClickRetire();
        void OnTimeOver();
        void OnShowWebViewPopup();
    }

}
