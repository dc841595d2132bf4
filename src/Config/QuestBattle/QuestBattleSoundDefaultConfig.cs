/*
 * Maps each named quest and battle sound to a fixed pair of cue sheet name and cue name, and
 * returns that pair as a new SoundPlayData on every property read. The class has no fields,
 * constructor or shared state, so its properties can be read in any order, any number of times,
 * and always give the same two strings. It implements IQuestBattleSoundConfig. Nothing here loads
 * or plays audio; it only names cues. The sheet is set separately in each property rather than
 * derived from the cue name, and a few properties return the same pair as another.
 */
namespace Alice.Config.QuestBattle
{
    ///<summary>クエスト/討伐戦のBGM/SEをキューシート・キューネームで設定したデフォルト実装。</summary>
    public class QuestBattleSoundDefaultConfig : IQuestBattleSoundConfig
    {
        /// <summary>
        /// Read-only with no setter, so changing a sound means editing the literals here or
        /// supplying another IQuestBattleSoundConfig implementation; the bgm_quest sheet used here
        /// is shared by the first fourteen properties, BgmQuestTop through BgmSeQuestGameOver.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData BgmQuestTop
        {
            // Every getter in the class has this shape: no field, no cache and no condition, so
            // the result depends only on the two string literals in its initializer.
            get
            {
                // A new object is built on each read, so a caller that edits the returned value
                // does not change what the next read of BgmQuestTop returns; only cueSheetName and
                // cueName are set, and any other members of SoundPlayData keep the defaults the
                // type gives them.
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_001" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData BgmBoss
        {
            get
            {
                // Cue numbers in bgm_quest follow declaration order, 001 for BgmQuestTop through
                // 012 for BgmStageAmusementPark, so this one is 002; each cue is its own literal,
                // so inserting a track between two properties renumbers nothing.
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_002" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData BgmQuestResult
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_003" };
            }
        }

        /// <summary>
        /// The stage tracks start here at 004 and go one per property up to 012 for
        /// BgmStageAmusementPark, nine stage properties in all.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData BgmStageCity
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_004" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData BgmStageBase
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_005" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData BgmStageGrassLand
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_006" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData BgmStageWetLand
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_007" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData BgmStageForest
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_008" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData BgmStageRuins
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_009" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData BgmStageUnderground
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_010" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData BgmStageDesert
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_011" };
            }
        }

        /// <summary>
        /// Last bgm_quest cue with a bgm_ prefix: 012 is the ninth stage track, counting 004 for
        /// BgmStageCity as the first (004 + 8 = 012).
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData BgmStageAmusementPark
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "bgm_quest_012" };
            }
        }

        /// <summary>
        /// The cue name carries the se_quest_common prefix but is requested from the bgm_quest
        /// sheet; the pair is used exactly as written, so moving this cue to another sheet means
        /// changing cueSheetName as well as cueName.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData BgmSeQuestClear
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "se_quest_common_008" };
            }
        }

        /// <summary>
        /// Paired with BgmSeQuestClear: same bgm_quest sheet, cue number one higher (008 then 009).
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData BgmSeQuestGameOver
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "bgm_quest", cueName = "se_quest_common_009" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeSelectInstrument
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_select", cueName = "se_select@01" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeSelectGrimoire
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_select", cueName = "se_select@02" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeSelectTalisman
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_select", cueName = "se_select@03" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeSelectStick
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_select", cueName = "se_select@04" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeSelectSword
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_select", cueName = "se_select@05" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeSelectHammer
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_select", cueName = "se_select@06" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeSelectGun
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_select", cueName = "se_select@07" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeSelectSpear
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_select", cueName = "se_select@08" };
            }
        }

        /// <summary>
        /// se_battle cues use @ and three digits; SeBuff, SeDebuff and SeRecovery take 001 to 003
        /// in order, and this cue is distinct from the ones SeGolemBuff and SeTeamburstAttackBuff
        /// return.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeBuff
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_battle", cueName = "se_battle@001" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeDebuff
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_battle", cueName = "se_battle@002" };
            }
        }

        /// <summary>
        /// Not the same pair as SeHeal, which returns se_common/se_common_010, so the two
        /// recovery-style sounds can be changed independently.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeRecovery
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_battle", cueName = "se_battle@003" };
            }
        }

        /// <summary>
        /// Win and lose take se_battle 004 and 005; SeQuestWin returns a separate se_quest_common
        /// cue, so changing one does not affect the other.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeBattleWin
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_battle", cueName = "se_battle@004" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeBattleLose
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_battle", cueName = "se_battle@005" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeQuestBossWave
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest", cueName = "se_quest@001" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeQuestTarget01
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_battle", cueName = "se_battle@011" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeDeckReload
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_battle", cueName = "se_battle@006" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeEnemyAppear
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest", cueName = "se_quest@042" };
            }
        }

        /// <summary>
        /// Three death sounds exist and each is its own pair: se_quest@014 here, se_common_012 for
        /// SeDead and se_quest_common_028 for SeBossDeath.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeEnemyDeath
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest", cueName = "se_quest@014" };
            }
        }

        /// <summary>
        /// Start of the se_quest_common run, whose cue names repeat the sheet name plus an
        /// underscore and three digits, so the sheet se_quest_common gives the cue
        /// se_quest_common_001.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeQuestStart01
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_001" };
            }
        }

        /// <summary>
        /// Cue 004; numbers in this sheet are assigned per sound rather than by declaration order,
        /// so 002 and 003 do not sit between this and SeQuestStart01 here.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeQuestWin
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_004" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeWarning
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_007" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeRareAppear
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_005" };
            }
        }

        /// <summary>
        /// SeQuestStart02 uses 027 while SeQuestStart01 uses 001, so the 01/02 suffix in the
        /// property names is not the cue number.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeQuestStart02
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_027" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeBossDeath
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_028" };
            }
        }

        /// <summary>
        /// Declared after SeBossDeath (028) yet uses 006, which lies between SeRareAppear (005) and
        /// SeWarning (007).
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeBossAppear
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_006" };
            }
        }

        /// <summary>
        /// From here to SeBuffShadowSkill, cues 033 to 047 are used in ascending declaration order,
        /// one per property, except that 036 to 038 are requested from se_gvg_common.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeHitStab
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_033" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeHitBeat
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_034" };
            }
        }

        /// <summary>
        /// 035 is third in the ascending run: 033 for SeHitStab plus two.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeMagicianAttackVold
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_035" };
            }
        }

        /// <summary>
        /// The sheet is se_gvg_common while the cue name keeps the se_quest_common prefix;
        /// SeSkillWater and SeSkillWind follow the same pattern with 037 and 038, and the pair is
        /// used as written.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeSkillFire
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_gvg_common", cueName = "se_quest_common_036" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeSkillWater
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_gvg_common", cueName = "se_quest_common_037" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeSkillWind
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_gvg_common", cueName = "se_quest_common_038" };
            }
        }

        /// <summary>
        /// Hit cues run Vold, Fire, Water, Wind as 039 to 042; for Fire, Water and Wind they sit
        /// four above the skill cues (036 + 4 = 040, 037 + 4 = 041, 038 + 4 = 042) but come from
        /// se_quest_common, not se_gvg_common.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeHitVold
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_039" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeHitFire
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_040" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeHitWater
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_041" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeHitWind
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_042" };
            }
        }

        /// <summary>
        /// 043 continues straight on from SeHitWind's 042.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeGolemAttack
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_043" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeGolemBuff
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_044" };
            }
        }

        /// <summary>
        /// 045 is the thirteenth cue of the run starting at 033 (033 + 12 = 045).
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeDragonBreath
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_045" };
            }
        }

        public RenvaNix.Manager.Sound.SoundPlayData SeBuffShadowAttack
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_046" };
            }
        }

        /// <summary>
        /// 047 ends the ascending run that began at SeHitStab's 033: fifteen properties, 033 + 14 =
        /// 047.
        /// </summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeBuffShadowSkill
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_047" };
            }
        }

        /// <summary>討伐戦：プレイヤー参戦時 (se_quest_common_002)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeJoinPlayer
        {
            // Cue 002 sits between SeQuestStart01 (001) and SeQuestWin (004); 003 is not used by
            // any property in the class.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_002" };
            }
        }

        /// <summary>討伐戦：開始カウントダウン (se_quest_common_056)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeQuestStartCountdown
        {
            // 056 is the highest se_quest_common number in the class; SeTreasureOpen uses 055,
            // directly below it.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_056" };
            }
        }

        /// <summary>無限バースト：バーストオーバチュア 01 (se_quest_common_049)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstOverture01
        {
            // The five overture properties map the suffixes 01 to 05 onto cues 049 to 053, so
            // overture N uses 048 + N; for instance overture 03 gives 048 + 3 = 051.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_049" };
            }
        }

        /// <summary>無限バースト：バーストオーバチュア 02 (se_quest_common_050)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstOverture02
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_050" };
            }
        }

        /// <summary>無限バースト：バーストオーバチュア 03 (se_quest_common_051)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstOverture03
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_051" };
            }
        }

        /// <summary>無限バースト：バーストオーバチュア 04 (se_quest_common_052)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstOverture04
        {
            // Overture 04 uses 048 + 4 = 052.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_052" };
            }
        }

        /// <summary>無限バースト：バーストオーバチュア 05 (se_quest_common_053)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstOverture05
        {
            // Last overture, 048 + 5 = 053; the next number, 054, belongs to SeTeamburstDesision.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_053" };
            }
        }

        /// <summary>無限バースト：ハーモニー決定 (se_quest_common_054)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstDesision
        {
            // 054 follows the overture run; 055 belongs to SeTreasureOpen, declared much later.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_054" };
            }
        }

        /// <summary>無限バースト：待機状態 (se_quest_common_011)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstStandby
        {
            // SeTeamburstStandby through SeTeamburstAttackQuestion use 011 to 022 in declaration
            // order, one cue each; SeTeamburstStart, the fifth, gets 011 + 4 = 015.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_011" };
            }
        }

        /// <summary>無限バースト：ボタンクリック音 (se_quest_common_012)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstButtonClick
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_012" };
            }
        }

        /// <summary>無限バースト：バーストチャンス (se_quest_common_013)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstBurstChance
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_013" };
            }
        }

        /// <summary>無限バースト：演奏タイミングセット (se_quest_common_014)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstSet
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_014" };
            }
        }

        /// <summary>無限バースト：演奏開始 (se_quest_common_015)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstStart
        {
            // Fifth in the 011-based run, so 015.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_015" };
            }
        }

        /// <summary>無限バースト：タイミング不揃い失敗 (se_quest_common_016)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstWrong
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_016" };
            }
        }

        /// <summary>無限バースト：無属性攻撃 (se_quest_common_017)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstAttackVoid
        {
            // Cue 017 is also returned by SeTeamburstAttackCross; the two literals are separate,
            // so changing this one leaves the other on 017.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_017" };
            }
        }

        /// <summary>無限バースト：火属性攻撃 (se_quest_common_018)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstAttackFire
        {
            // Burst attack cues go Void, Fire, Wind, Water as 017 to 020, a different element
            // order from the hit cues 039 to 042 (Vold, Fire, Water, Wind), so the same element
            // never sits at the same offset in both runs.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_018" };
            }
        }

        /// <summary>無限バースト：風属性攻撃 (se_quest_common_019)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstAttackWind
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_019" };
            }
        }

        /// <summary>無限バースト：水属性攻撃 (se_quest_common_020)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstAttackWater
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_020" };
            }
        }

        /// <summary>無限バースト：バフ攻撃 (se_quest_common_021)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstAttackBuff
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_021" };
            }
        }

        /// <summary>無限バースト：疑問攻撃 (se_quest_common_022)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstAttackQuestion
        {
            // 022 is the last of the twelve-cue run 011 to 022 (011 + 11 = 022).
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_022" };
            }
        }

        /// <summary>無限バースト：十字攻撃の4番目 (se_quest_common_017 流用)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstAttackCross
        {
            // Gives the same pair as SeTeamburstAttackVoid, so the two sounds cannot be told apart
            // by their SoundPlayData fields alone.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_017" };
            }
        }

        /// <summary>無限バースト：バフ攻撃ハズレ (se_quest_common_048)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTeamburstAttackBuffFailure
        {
            // 048 sits just below the overture run 049 to 053, even though this property is
            // declared after them.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_048" };
            }
        }

        /// <summary>結果画面：経験値カウント音 (se_quest_common_023)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeExpCountUp
        {
            // Result-screen cues 023 to 026 follow on from the burst attack run ending at 022 and
            // run in declaration order through SeStampGet.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_023" };
            }
        }

        /// <summary>結果画面：トレーナーレベルアップ (se_quest_common_024)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeCoachLevelUp
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_024" };
            }
        }

        /// <summary>結果画面：楽器レベルアップ (se_quest_common_025)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeRingLevelUp
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_025" };
            }
        }

        /// <summary>結果画面：スタンプ取得 (se_quest_common_026)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeStampGet
        {
            // Fourth result cue: 023 + 3 = 026.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_026" };
            }
        }

        /// <summary>新クエスト開放音 (se_quest_common_029)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeNewQuestOpen
        {
            // 029 comes right after SeBossDeath's 028.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_029" };
            }
        }

        /// <summary>宝物庫チャレンジ開始音 (se_quest_common_055)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTreasureOpen
        {
            // 055 is one below SeQuestStartCountdown's 056, the highest number used in this sheet.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest_common", cueName = "se_quest_common_055" };
            }
        }

        /// <summary>無属性攻撃音 (se_common_001)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeAttackAttributeVoid
        {
            // The se_common block uses Void 001, then Fire, Water and Wind as 007 to 009, heal
            // 010, dead 012 and reward 014; 006 is returned by two properties further down.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_common", cueName = "se_common_001" };
            }
        }

        /// <summary>火属性攻撃音 (se_common_007)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeAttackAttributeFire
        {
            // Fire, Water, Wind are 007 to 009 here, the same element order as the se_gvg_common
            // skill cues 036 to 038.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_common", cueName = "se_common_007" };
            }
        }

        /// <summary>水属性攻撃音 (se_common_008)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeAttackAttributeWater
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_common", cueName = "se_common_008" };
            }
        }

        /// <summary>風属性攻撃音 (se_common_009)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeAttackAttributeWind
        {
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_common", cueName = "se_common_009" };
            }
        }

        /// <summary>回復音 (se_common_010)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeHeal
        {
            // Distinct from SeRecovery's se_battle@003, so each recovery-style sound has its own
            // pair.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_common", cueName = "se_common_010" };
            }
        }

        /// <summary>死亡音 (se_common_012)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeDead
        {
            // 012 leaves 011 and 013 unused by this class in se_common.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_common", cueName = "se_common_012" };
            }
        }

        /// <summary>ターゲット変更音 (se_common_006)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeChangeTargeting
        {
            // SeChangeTargeting and SeSkillDetailPopup both return se_common/se_common_006; to
            // give one its own sound, edit only that property's cueName.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_common", cueName = "se_common_006" };
            }
        }

        /// <summary>スキルウィンドウ表示音 (se_common_006)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeSkillDetailPopup
        {
            // Same pair as SeChangeTargeting; the two properties differ only in name.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_common", cueName = "se_common_006" };
            }
        }

        /// <summary>報酬取得音 (se_common_014)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeGetReward
        {
            // 014 is the highest se_common number used in this class.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_common", cueName = "se_common_014" };
            }
        }

        /// <summary>ゴールド宝箱開封音 (se_quest@016)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTreasureBoxOpenGold
        {
            // Gold uses se_quest@016 while silver and bronze both use @002, so the three box tiers
            // give only two distinct pairs.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest", cueName = "se_quest@016" };
            }
        }

        /// <summary>シルバー宝箱開封音 (se_quest@002)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTreasureBoxOpenSilver
        {
            // Same pair as SeTreasureBoxOpenBronze; changing the silver sound alone means editing
            // only this literal.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest", cueName = "se_quest@002" };
            }
        }

        /// <summary>ブロンズ宝箱開封音 (se_quest@002)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData SeTreasureBoxOpenBronze
        {
            // Shares @002 with the silver box; the literals are independent, so either can be
            // changed alone.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "se_quest", cueName = "se_quest@002" };
            }
        }

        /// <summary>討伐戦：出撃ボタン押下時のボイス (voice_all_003)</summary>
        public RenvaNix.Manager.Sound.SoundPlayData VoiceEnterSiege
        {
            // The only voice_all entry in the class; its cue name repeats the sheet name plus a
            // three-digit number, here 003.
            get
            {
                return new RenvaNix.Manager.Sound.SoundPlayData
                { cueSheetName = "voice_all", cueName = "voice_all_003" };
            }
        }
    }
}
