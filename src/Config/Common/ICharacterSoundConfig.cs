/*
 * Supplies battle sound effects as SoundPlayData. Hit, buff, debuff and recovery sounds are
 * methods taking a Side, so an implementation can return a different sound for each side of the
 * same event. All other sounds are side-independent properties. The common block repeats
 * ICleanSoundConfig's names without inheriting from it, and the enemy sounds repeat names from
 * IQuestBattleSoundConfig, so each interface has to be changed on its own.
 */
using Alice.View.Character;
using RenvaNix.Manager.Sound;

namespace Alice.Config.Common
{
    /// <summary>
    /// An implementation must provide every method and property; the Side-taking methods may not
    /// depend on anything but their argument and the implementation's own data.
    /// </summary>
    public interface ICharacterSoundConfig
    {
        //楽器攻撃ヒット音
        SoundPlayData SeSelectInstrument(Side side);
        //魔導書攻撃ヒット音
        SoundPlayData SeSelectGrimoire(Side side);
        //護符攻撃ヒット音
        SoundPlayData SeSelectTalisman(Side side);
        //杖攻撃ヒット音
        SoundPlayData SeSelectStick(Side side);
        //片手剣 ヒット音
        SoundPlayData SeSelectSword(Side side);
        //ハンマーヒット音
        SoundPlayData SeSelectHammer(Side side);
        //銃ヒット音
        SoundPlayData SeSelectGun(Side side);
        //槍ヒット音
        SoundPlayData SeSelectSpear(Side side);
        //バフ攻撃音
        SoundPlayData SeBuff(Side side);
        //デバフ攻撃音
        SoundPlayData SeDebuff(Side side);
        //回復攻撃音
        SoundPlayData SeRecovery(Side side);
        //バトル勝利音
        SoundPlayData SeBattleWin { get; }
        //バトル敗北
        SoundPlayData SeBattleLose { get; }
        //バトルボス演出後の危機音
        SoundPlayData SeQuestBossWave { get; }
        //次の行動に移る際の効果音
        SoundPlayData SeDeckReload { get; }
        //味方の戦闘不能から復活時の効果音
        SoundPlayData SeRevival { get; }
        //味方の瞬間移動の効果音
        SoundPlayData SeCommonWarpEffect { get; }
        //残り時間残量を報告する音(5秒60秒30秒10秒)
        SoundPlayData SeLessTime { get; }
        //必殺技発動準備
        SoundPlayData SeUltimateArtReady { get; }
        //必殺技発動カウントアップ音
        SoundPlayData SeUltimateArtCountUp { get; }
        //必殺技発動成功音
        SoundPlayData SeUltimateArtSuccess { get; }
        //味方の小ダメージを受けた時に逐一流れてくる音
        SoundPlayData SeGuildShipSmallDamage { get; }
        //味方の大ダメージを受けた時に逐一流れてくる音
        SoundPlayData SeGuildShipBigDamage { get; }
        //味方が沈んだ際に流れてくる音
        SoundPlayData SeGuildShipDestroy { get; }

        // ◆共通SE
        SoundPlayData SeExpireCombo { get; }
        // 画面開始効果音
        SoundPlayData SeStartScene { get; }
        // タイムカウント音
        SoundPlayData SeCountDown { get; }
        // タイムアップ音
        SoundPlayData SeTimeUp { get; }
        // MAX値になった時の音
        SoundPlayData SeGuageMax { get; }
        // レアモンスターが現れた時の音
        SoundPlayData SeRareMonster { get; }
        // 敵のｘ体目の時に鳴る音
        // x体目に攻撃
        SoundPlayData SeTarget01 { get; }
        // x体目に攻撃
        SoundPlayData SeTarget02 { get; }
        // x体目に攻撃
        SoundPlayData SeTarget03 { get; }
        // x体目に攻撃
        SoundPlayData SeTarget04 { get; }
        // x体目に攻撃
        SoundPlayData SeTarget05 { get; }
        // x体目に攻撃
        SoundPlayData SeTarget06 { get; }
        // x体目に攻撃
        SoundPlayData SeTarget07 { get; }
        // x体目に攻撃
        SoundPlayData SeTarget08 { get; }

        // Chance発生、ComboExtension発生、StateUp発生
        SoundPlayData SeSpecial01 { get; }
        /// <summary>
        /// SeSpecial02 to SeSpecial07 extend the numbered special series begun by SeSpecial01,
        /// matching the seven-member set in ICleanSoundConfig.
        /// </summary>
        SoundPlayData SeSpecial02 { get; }
        SoundPlayData SeSpecial03 { get; }
        SoundPlayData SeSpecial04 { get; }
        SoundPlayData SeSpecial05 { get; }
        SoundPlayData SeSpecial06 { get; }
        SoundPlayData SeSpecial07 { get; }

        /// <summary>
        /// Enemy appearance and death sounds, declared under the same names in
        /// IQuestBattleSoundConfig.
        /// </summary>
        SoundPlayData SeEnemyAppear { get; }
        SoundPlayData SeEnemyDeath { get; }

    }
}
