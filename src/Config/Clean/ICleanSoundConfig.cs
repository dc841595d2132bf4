/*
 * Declares read-only SoundPlayData getters for one mode's sound effects: combo, scene start,
 * countdown, time up, gauge max, rare monster, eight numbered target sounds, enemy defeat, two
 * result sounds and seven numbered special sounds. The numbered members form series ordered by
 * target position or by occurrence. The same names recur in ICharacterSoundConfig, which does not
 * inherit this interface, so a member added here is not added there.
 */
using RenvaNix.Manager.Sound;

namespace Alice.Config.Clean
{
    /// <summary>
    /// Implementations must supply every getter, since none has a default body.
    /// </summary>
    public interface ICleanSoundConfig
    {
        // 同じ音や色の一致を規定個数つなげた際に聴こえる効果音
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
        // 敵を倒した音
        SoundPlayData SeDestroyEnemy { get; }
        // リザルト画面の効果音
        SoundPlayData SeResult { get; }
        // ランクアップ時のリザルトで鳴る音
        SoundPlayData SeRankupResult { get; }
        // Chance、ComboExtension、StateUp発生時の音
        //「発動する度、徐々に印象が変わる」鳴らし方の指示
        // Chance、ComboExtension、StateUp発生1回目
        SoundPlayData SeSpecial01 { get; }
        // Chance、ComboExtension、StateUp発生2回目
        SoundPlayData SeSpecial02 { get; }
        // Chance、ComboExtension、StateUp発生3回目
        SoundPlayData SeSpecial03 { get; }
        /// <summary>
        /// SeSpecial04 to SeSpecial07 continue the occurrence series, from the fourth through the
        /// seventh.
        /// </summary>
        SoundPlayData SeSpecial04 { get; }
        SoundPlayData SeSpecial05 { get; }
        SoundPlayData SeSpecial06 { get; }
        SoundPlayData SeSpecial07 { get; }
    }

}
