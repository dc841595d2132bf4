/*
 * Declares the calls that quest battle playback sends through Unity's event system: reward pickup,
 * status UI creation, damage numbers, chat, boss camera work and screen effects. Every call
 * returns void, so answers come back through the callback, delegate and ref parameters instead.
 */
using Alice.Manager.QuestBattle;
using Alice.Model.Chat;
using Alice.Model.QuestBattle;
using Alice.View.Character;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using Alice.Config.Battle;

namespace Alice.EventHandler.QuestBattle
{
    /// <summary>
    /// クエストバトル動作制御イベント　BattlePlayと名がついているが、Uiの動きも管理している
    /// たまにUi制御、View制御が混ざっており、Eventの用途がわかりわけにくい処理が存在しているので
    /// 注意
    /// </summary>
    public interface IQuestBattlePlayEventHandler : IEventSystemHandler
    {
        void OnSendInstance(QuestBattlePlayManager playManager);
        void OnGetRewardItem(GameObject target, int rewardValue, float viewSize);
        /// <summary>
        /// Hands over a function from GameObject to Vector3, so the receiver can work out a
        /// front-of-camera position for any target when it needs one.
        /// </summary>
        void OnSetTargetPositionAtFrontCameraDelegate(Func<GameObject, Vector3> getFunc);
        /// <summary>
        /// The new status view is delivered through callback, not returned; the enemy variant below
        /// also takes a startSize.
        /// </summary>
        void OnInstantiateCharacterStatusUi(QuestBattleMemberModel memberModel,QuestCharacterActionView characterAction, Action<QuestCharacterStatusUiView> callback);
        void OnInstantiateEnemyStatusUi(QuestBattleMemberModel memberModel,float startSize, QuestCharacterActionView characterAction, Action<QuestCharacterStatusUiView> callback);
        void OnViewChatTextInStage(string val, ChatStampMstModel stampModel, int type, GameObject target);
        /// <summary>
        /// isMainCharacter is optional and defaults to false when callers leave it out.
        /// </summary>
        void OnStartViewCharacterActionValue(float viewDelay, QuestCharacterActionView characterActionView ,int damage, ActionFlag actionflag, int property, float typeSize, bool isOwns, bool isMainCharacter = false);
        void OnViewCharacterActionValue(int damage, ActionFlag actionflag, int property, float typeSize, GameObject target, bool isOwns);
        void OnViewJoinMemberName(GameObject target, string name);
        /// <summary>
        /// The count is a ref parameter so the receiver can write the number of living enemies back
        /// into the caller's variable; if no receiver sets it, the caller keeps its old value.
        /// </summary>
        void OnLiveEnemyCount(ref int aliveEnemyCount);
        void OnQuestCharacterDie(QuestCharacterStatusUiView characterStatus);
        void OnQuestCharacterLive(QuestCharacterStatusUiView characterStatus);
        void OnConversationEnd(int userId);
        void OnSetEffect(GameObject effObj);
        void OnBossChangeOrDieZoomUp(int userId , float inTime, float backTime);
        void OnBossAppearZoomUpStart(int targetID);
        void OnBossView(int targetID, float animTime, float delayTime, bool isZoom);
        void OnQuestBossModeChangeEffect(QuestCharacterStatusUiView characterStatus, int modeType);
        void OnQuestBossAuraEffect(QuestCharacterStatusUiView characterStatus, int modeType);
        void OnViewCharacterCoolTimeGauge(float cooltime);
        void OnScreenCameraShakeWithTime(float term);
        void OnScreenAroundDarkEffect(GameObject effect, Vector3 pos);
        void OnViewJoinMemberCheck(GameObject target);
        void OnPlayArtVoice();
    }

}
