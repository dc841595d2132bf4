/*
 * Declares the callbacks the guild battle play scene can receive through Unity's event system.
 * They cover handing over the play manager, debug toggles, camera moves, effects, SP recovery,
 * siege results and on-stage text. Every member returns void except OnGetSiegeMode, so other
 * results come back through delegate parameters such as the position function and the status UI
 * callback.
 */
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Alice.Model.Chat;
using Alice.Model.GvgBattle;
using Alice.View.Character;
using Alice.View.Common;
using Alice.Config.Battle;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Manager.Sound;

namespace Alice.EventHandler.GvgBattle
{
    /// <summary>
    /// ギルド対戦プレイシーン用のイベントハンドラ
    /// </summary>
    public interface IGvgBattlePlayEventHandler : IEventSystemHandler
    {
        void OnSendInstance(GvgBattlePlayManager playManager);
        void OnPlayCameraOffForDebug();
        void OnPlayStatusOffForDebug();
        void OnPlayAvatarOffForDebug();

        void OnBackgroundBigOffForDebug();
        void OnBackgroundEffectOffForDebug();
        void OnBackgroundObjectOffForDebug();
        
        void OnCharacterDie(CharacterStatusUiView characterStatus);
        void OnSetEffect(GameObject effectObj);

        void OnRevivalBackgroundActivate(bool enable);

        void OnCameraZoom(GameObject attackerPos);
        void OnCameraMoveSpRecovery();
        /// <summary>
        /// Takes a function from GameObject to Vector3 rather than a fixed position, so the
        /// implementer can work out the front camera target for any object when it needs one.
        /// </summary>
        void OnSetTargetPositionAtFrontCameraDelegate(System.Func<GameObject, Vector3> getFunc);
        /// <summary>
        /// The created CharacterStatusUiView is handed back through the callback rather than
        /// returned, so the caller receives it only when the implementer invokes that callback.
        /// </summary>
        void OnInstantiateStatusUi(GvgBattleGuildMemberModel memberModel, CharacterActionView characterAction, System.Action<CharacterStatusUiView> callback);

        void OnSlideScreen(bool enable);
        void OnActivateArrowButton(bool enable);
        void OnSkillNameView(int rare, string skillName);
        void OnShowSiegeDamage(int attackDamage, bool isMyCharacter);
        void OnFinishStartAnimation();

        void OnSpRecoveryMode(bool enable);
        void OnSpRecoveryModeGetSp(int val);
        void OnSpRecoveryGetSp(string val, float typeSize, GameObject target);
        void OnSetSpRecoveryButton(bool interactable);
        void OnSpRecoveryUpdate(System.Action act);
        void OnSetSpModeCloseButton(bool interactable);

        void SiegeShipResult(bool res);
        /// <summary>
        /// This is the only member here with a return value, so callers read the current siege mode
        /// directly through it.
        /// </summary>
        GvgBattleSiegeMode OnGetSiegeMode();
        void OnViewChatTextInStage(string val, ChatStampMstModel stampModel, int type, GameObject target, bool isFront);
        void OnViewCharacterActionValue(int damage, ActionFlag actionflag, float typeSize, GameObject target, bool isOwns, bool isMyCharacter);
        void OnViewSiegeActionValue(int damage, ActionFlag actionflag, float typeSize, bool isMyCharacter);

        void OnShowNightmareWithAffect(GvgBattleArtInfluenceData[] artData);
        void OnPlayArtVoice();

        /// <summary>
        /// SPモードを確認してSEを再生する
        /// </summary>
        /// <param name="soundPlayData">サウンド再生データ</param>
        void OnPlaySeByCheckSpMode(SoundPlayData soundPlayData);
    }
}
