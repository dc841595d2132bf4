/*
 * Declares the sounds a quest battle draws on as read-only SoundPlayData properties: stage, boss
 * and result music, weapon selection, buff, hit and attribute sounds, enemy and boss events, the
 * numbered Teamburst sequence, result and treasure sounds, and one voice. Unlike
 * ICharacterSoundConfig, the selection, buff, debuff and recovery sounds here are properties with
 * no Side argument, so one value serves every side. Some names, such as SeEnemyAppear and
 * SeDeckReload, also appear in ICharacterSoundConfig without any inheritance between the two.
 */
using RenvaNix.Manager.Sound;

namespace Alice.Config.QuestBattle
{
    public interface IQuestBattleSoundConfig
    {
        /// <summary>
        /// Background tracks: quest top, boss and result, then one per stage setting from city
        /// through amusement park.
        /// </summary>
        SoundPlayData BgmQuestTop { get; }
        SoundPlayData BgmBoss { get; }
        SoundPlayData BgmQuestResult { get; }
        SoundPlayData BgmStageCity { get; }
        SoundPlayData BgmStageBase { get; }
        SoundPlayData BgmStageGrassLand { get; }
        SoundPlayData BgmStageWetLand { get; }
        SoundPlayData BgmStageForest { get; }
        SoundPlayData BgmStageRuins { get; }
        SoundPlayData BgmStageUnderground { get; }
        SoundPlayData BgmStageDesert { get; }
        SoundPlayData BgmStageAmusementPark { get; }
        /// <summary>
        /// The clear and game-over sounds are typed SoundPlayData like the music entries around
        /// them.
        /// </summary>
        SoundPlayData BgmSeQuestClear { get; }
        SoundPlayData BgmSeQuestGameOver { get; }
        /// <summary>楽器をタップして選択した時</summary>
        SoundPlayData SeSelectInstrument { get; }
        /// <summary>魔導書をタップして選択した時</summary>
        SoundPlayData SeSelectGrimoire { get; }
        /// <summary>護符をタップして選択した時</summary>
        SoundPlayData SeSelectTalisman { get; }
        /// <summary>杖をタップして選択した時</summary>
        SoundPlayData SeSelectStick { get; }
        /// <summary>剣をタップして選択した時</summary>
        SoundPlayData SeSelectSword { get; }
        /// <summary>ハンマーをタップして選択した時</summary>
        SoundPlayData SeSelectHammer { get; }
        /// <summary>銃をタップして選択した時</summary>
        SoundPlayData SeSelectGun { get; }
        /// <summary>槍をタップして選択した時</summary>
        SoundPlayData SeSelectSpear { get; }
        /// <summary>
        /// Buff, debuff and recovery sounds; ICharacterSoundConfig declares the same names as
        /// methods that take a Side.
        /// </summary>
        SoundPlayData SeBuff { get; }
        SoundPlayData SeDebuff { get; }
        SoundPlayData SeRecovery { get; }
        //バトル勝利
        SoundPlayData SeBattleWin { get; }
        //バトル敗北
        SoundPlayData SeBattleLose { get; }
        //バトルボス演出後の危機音
        SoundPlayData SeQuestBossWave { get; }
        //タップや時間切れで攻撃する時の音
        SoundPlayData SeQuestTarget01 { get; }
        //次の行動に移る際の効果音
        SoundPlayData SeDeckReload { get; }
        /// <summary>
        /// Enemy appearance and death sounds, sharing their names with ICharacterSoundConfig.
        /// </summary>
        SoundPlayData SeEnemyAppear { get; }
        SoundPlayData SeEnemyDeath { get; }
        //ボスと戦闘開始時の演出
        SoundPlayData SeQuestStart01 { get; }
        //ボスと戦闘開始時の演出
        SoundPlayData SeQuestStart02 { get; }
        //プレイヤーキャラが増えた時に鳴る音
        SoundPlayData SeJoinPlayer { get; }
        //敵が攻撃する時に鳴る音
        SoundPlayData SeWarning { get; }
        //WINで鳴る音
        SoundPlayData SeQuestWin { get; }
        //レア出現音
        SoundPlayData SeRareAppear { get; }
        /// <summary>
        /// Boss death and appearance sounds, then hit sounds by type: stab and beat, followed by
        /// Vold, Fire, Water and Wind variants for skill and hit effects.
        /// </summary>
        SoundPlayData SeBossDeath { get; }
        SoundPlayData SeBossAppear { get; }
        SoundPlayData SeHitStab { get; }
        SoundPlayData SeHitBeat { get; }
        SoundPlayData SeMagicianAttackVold { get; }
        SoundPlayData SeSkillFire { get; }
        SoundPlayData SeSkillWater { get; }
        SoundPlayData SeSkillWind { get; }
        SoundPlayData SeHitVold { get; }
        SoundPlayData SeHitFire { get; }
        SoundPlayData SeHitWater { get; }
        SoundPlayData SeHitWind { get; }
        /// <summary>
        /// Monster-specific attack and buff sounds, then the shadow buff sounds for an attack and
        /// for a skill.
        /// </summary>
        SoundPlayData SeGolemAttack { get; }
        SoundPlayData SeGolemBuff { get; }
        SoundPlayData SeDragonBreath { get; }
        SoundPlayData SeBuffShadowAttack { get; }
        SoundPlayData SeBuffShadowSkill { get; }
        //バトル開始後の効果音
        SoundPlayData SeQuestStartCountdown { get; }
        //こだま発動演出前の効果音
        SoundPlayData SeTeamburstOverture01 { get; }
        //こだま発動演出前の効果音
        SoundPlayData SeTeamburstOverture02 { get; }
        //こだま発動演出前の効果音
        SoundPlayData SeTeamburstOverture03 { get; }
        //こだま発動演出前の効果音
        SoundPlayData SeTeamburstOverture04 { get; }
        /// <summary>
        /// Ends the five-step overture series that begins at SeTeamburstOverture01.
        /// </summary>
        SoundPlayData SeTeamburstOverture05 { get; }
        //こだま属性を決定する効果音
        SoundPlayData SeTeamburstDesision { get; }
        //こだま属性予告する効果音
        SoundPlayData SeTeamburstStandby { get; }
        //親の属性が仕込まれてた時のボタン音効果音
        SoundPlayData SeTeamburstButtonClick { get; }
        //こだま発動直前の効果音
        SoundPlayData SeTeamburstBurstChance { get; }
        //こだま発動セット完了時の効果音
        SoundPlayData SeTeamburstSet { get; }
        //こだま発動ボタン押下時の効果音
        SoundPlayData SeTeamburstStart { get; }
        //こだま発動員入力ミスで鳴る音
        SoundPlayData SeTeamburstWrong { get; }
        //こだま属性VOID時の攻撃音
        SoundPlayData SeTeamburstAttackVoid { get; }
        /// <summary>
        /// Attack sounds for the other Teamburst attributes after Void: Fire, Wind, Water, Buff,
        /// Question and Cross.
        /// </summary>
        SoundPlayData SeTeamburstAttackFire { get; }
        SoundPlayData SeTeamburstAttackWind { get; }
        SoundPlayData SeTeamburstAttackWater { get; }
        SoundPlayData SeTeamburstAttackBuff { get; }
        SoundPlayData SeTeamburstAttackQuestion { get; }
        SoundPlayData SeTeamburstAttackCross { get; }
        //こだま属性BUFF連撃失敗の時の攻撃音
        SoundPlayData SeTeamburstAttackBuffFailure { get; }
        //EXPが増えた時に鳴る音
        SoundPlayData SeExpCountUp { get; }
        /// <summary>
        /// Coach and ring level-up, stamp gained and new quest opened sounds.
        /// </summary>
        SoundPlayData SeCoachLevelUp { get; }
        SoundPlayData SeRingLevelUp { get; }
        SoundPlayData SeStampGet { get; }
        SoundPlayData SeNewQuestOpen { get; }
        //宝箱が開く音
        SoundPlayData SeTreasureOpen { get; }
        /// <summary>
        /// Attribute attack sounds for Void, Fire, Water and Wind, separate from the Teamburst
        /// attack set above.
        /// </summary>
        SoundPlayData SeAttackAttributeVoid { get; }
        SoundPlayData SeAttackAttributeFire { get; }
        SoundPlayData SeAttackAttributeWater { get; }
        SoundPlayData SeAttackAttributeWind { get; }
        //回復魔法音
        SoundPlayData SeHeal { get; }
        //戦闘不能攻撃音
        SoundPlayData SeDead { get; }
        //攻撃対象変更音
        SoundPlayData SeChangeTargeting { get; }
        /// <summary>
        /// Sound for the skill detail popup.
        /// </summary>
        SoundPlayData SeSkillDetailPopup { get; }
        //報酬獲得音
        SoundPlayData SeGetReward { get; }
        //金宝箱開封音
        SoundPlayData SeTreasureBoxOpenGold { get; }
        //銀宝箱開封音
        SoundPlayData SeTreasureBoxOpenSilver { get; }
        //銅宝箱開封音
        SoundPlayData SeTreasureBoxOpenBronze { get; }
        //出撃ボイス
        SoundPlayData VoiceEnterSiege { get; }
    }
}
