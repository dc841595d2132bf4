/*
 * Declares the callbacks the guild battle UI layer can receive through Unity's event system. They
 * cover handing over the UI manager, skill and art detail popups, attacks, SP recovery phases,
 * targeting, history paging and scene transitions. HistoryType and QuizAnswerType sit beside the
 * interface as plain enums.
 */
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.GvgBattle
{
    /// <summary>
    /// ギルド対戦Ui用のイベントハンドラ
    /// </summary>
    public interface IGvgBattleUiEventHandler : IEventSystemHandler
    {
        void OnSendInstance(GvgBattleUiManager uiManager);
        void OnClearPopup();
        void OnTestSinmaMovie(int sinmaNum);
        void OnSpRecoveryModeStart(GameObject closeButton);
        void OnSpRecoveryModeEnd();
        void OnSetSpRecoveryButtonCoolTime(float coolTime);
        void OnNotifyToGuildMember();
        void OnSupplyCard();
        void OnShowSkillDetail(int cardDataId);
        void OnReportSelfUsedCardMstId(int cardMstId);
        void OnUiCameraOffForDebug();

        void OnShowUltimateSkillDetail(int cardDataId, Sprite faceImage, bool isBuff);
        void OnShowSummonSkillDetail(int artMstId, bool isOwn, int usedPlayerID, int guildID);
        void OnArtPopupClose();

        /// <summary>
        /// Locking and unlocking take the same IEnumerable&lt;int&gt; user ID shape, so one ID set
        /// can be passed to both.
        /// </summary>
        void OnLockUpdateHpData(System.Collections.Generic.IEnumerable<int> userIdItr);
        void OnUnlockUpdateHpData(System.Collections.Generic.IEnumerable<int> userIdItr);
        void OnResultTransition();
        void OnUseSkillAttack(int cardDataId);
        void OnUseSkillAttackWhenAuto(int cardDataId);
        void OnUseNormalAttack();
        void OnUseNormalAttackSiege();
        void OnUseRecoverySiegePlayer();
        void OnUseRecoveryPlayer();
        void OnShowConfirmArt(int artMstId, bool isSameKindSummoned, bool isNowOnSummon, bool isOwnSummoned);
        void OnShowGuildMemberList(int viewGuildId);
        void OnPrepareArt(int artDataId);
        void OnSetScreenDirection(Direction direction);
        void OnPartySequenceChange(int userId);
        void OnChangeTarget(int memberRank, bool isOwn);
        void OnEndBattleForDebug();
        void OnPlayBaseBgm();
        void OnGetBattleHistoryWithType(HistoryType historyType, int pageNum);

        void OnChangeAiMode();
        void OnScreenCameraShakeWithTime(float term);
        /// <summary>
        /// Reports completion through the Action callback rather than through a return value.
        /// </summary>
        void OnGetSpRecoveryWaveInfo(System.Action callback);
        void OnOpenSpRecovery();
        /// <summary>
        /// Takes the siege mode, the same type OnGetSiegeMode returns in the play handler, together
        /// with whether recovery has ended.
        /// </summary>
        void OnCloseSpRecovery(GvgBattleSiegeMode siegeMode, bool isEnd);
        void OnEndSpRecovery(int recoverySpValue);

        void OnTransitionScene(string sceneName);

        void OnActivateOtherCameras(bool set, int artMstId, bool isOwn);

        void OnEnd();
    }

    /// <summary>
    /// 戦闘履歴を取得する際のtypeを指定するための列挙型
    /// サーバーリクエスト側と紐付けてあるので値を変更してはいけない
    /// </summary>
    public enum HistoryType
    {
        /// <summary>
        /// Members after All take implicit values counting up from zero: Self = 1, MyGuild = 2,
        /// EnemyGuild = 3 and Art = 4. Inserting a member in the middle would shift every later
        /// value.
        /// </summary>
        All = 0,
        Self,
        MyGuild,
        EnemyGuild,
        Art
    }
    /// <summary>
    /// With no explicit values, AnswerYes is 0 and AnswerNo is 1.
    /// </summary>
    public enum QuizAnswerType
    {
        AnswerYes,
        AnswerNo,
        
    }
}
