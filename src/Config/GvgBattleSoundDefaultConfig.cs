/*
 * Builds SoundPlayData, a cue sheet name plus a cue name, for battle and quest sound effects.
 * Methods that take a Side write a red-tagged Debug.Log line and then append a side suffix from
 * SideSuffix to the cue name. Properties return a fixed cue with no suffix. Every call or property
 * read constructs a new SoundPlayData, and the class keeps no state between calls.
 */
using UnityEngine;
using RenvaNix.Manager.Sound;
using RenvaNix.Core.Extension;
using Alice.Config.Common;
using Alice.View.Character;

namespace Alice.Config
{
	public class GvgBattleSoundDefaultConfig : ICharacterSoundConfig
	{
		public GvgBattleSoundDefaultConfig()
		{
		}

		/// <summary>
		/// Selection cues share the se_select sheet and differ only by a two-digit number, running
		/// from 01 here to 08 in SeSelectSpear.
		/// </summary>
		public SoundPlayData SeSelectInstrument(Side side)
		{
			// This is logging only; the string built here plays no part in the returned data.
			Debug.Log ("SeSelectInstrument ".WithColor ("red") + 
				"se_battle@001" + 
				SideSuffix(side)) ;

			// Built fresh for each call, so no two callers hold the same instance.
			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_select" ;
			// The suffix goes after the number: Side.Left gives se_select@01_L, and a side that is
			// neither Left nor Right gives plain se_select@01.
			data.cueName = "se_select@01"+SideSuffix(side) ;
			return data ;
		}

		/// <summary>
		/// Same pattern as SeSelectInstrument, with cue number 02.
		/// </summary>
		public SoundPlayData SeSelectGrimoire(Side side)
		{
			Debug.Log ("SeSelectGrimoire ".WithColor ("red") + 
				"se_battle@001" + 
				SideSuffix(side)) ;

			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_select" ;
			data.cueName = "se_select@02"+SideSuffix(side) ;
			return data ;
		}

		/// <summary>
		/// Cue number 03 on the se_select sheet.
		/// </summary>
		public SoundPlayData SeSelectTalisman(Side side)
		{
			Debug.Log ("SeSelectTalisman ".WithColor ("red") +
				"se_battle@001" + 
				SideSuffix(side)) ;

			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_select" ;
			data.cueName = "se_select@03"+SideSuffix(side) ;
			return data ;
		}

		/// <summary>
		/// Cue number 04, with the suffix rules of SideSuffix.
		/// </summary>
		public SoundPlayData SeSelectStick(Side side)
		{
			Debug.Log ("SeSelectStick ".WithColor ("red") + 
				"se_battle@001" + 
				SideSuffix(side)) ;

			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_select" ;
			data.cueName = "se_select@04"+SideSuffix(side) ;
			return data ;
		}

		/// <summary>
		/// Cue number 05; for example, Side.Right gives se_select@05_R.
		/// </summary>
		public SoundPlayData SeSelectSword(Side side)
		{
			Debug.Log ("SeSelectSword ".WithColor ("red") + 
				"se_battle@001" + 
				SideSuffix(side)) ;

			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_select" ;
			data.cueName = "se_select@05"+SideSuffix(side) ;
			return data ;
		}

		/// <summary>
		/// Cue number 06 on the se_select sheet.
		/// </summary>
		public SoundPlayData SeSelectHammer(Side side)
		{
			Debug.Log ("SeSelectHammer ".WithColor ("red") + 
				"se_battle@001" + 
				SideSuffix(side)) ;

			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_select" ;
			data.cueName = "se_select@06"+SideSuffix(side) ;
			return data ;
		}

		/// <summary>
		/// Cue number 07 on the se_select sheet.
		/// </summary>
		public SoundPlayData SeSelectGun(Side side)
		{
			Debug.Log ("SeSelectGun ".WithColor ("red") + 
				"se_battle@001" + 
				SideSuffix(side)) ;

			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_select" ;
			data.cueName = "se_select@07"+SideSuffix(side) ;
			return data ;
		}

		/// <summary>
		/// The last selection cue, number 08.
		/// </summary>
		public SoundPlayData SeSelectSpear(Side side)
		{
			Debug.Log ("SeSelectSpear ".WithColor ("red") + 
				"se_battle@001" + 
				SideSuffix(side)) ;
			
			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_select" ;
			data.cueName = "se_select@08"+SideSuffix(side) ;
			return data ;
		}

		/// <summary>
		/// Buff, debuff and recovery use the se_battle sheet with three-digit numbers 001 to 003
		/// and still take the side suffix. Here Side.Left gives se_battle@001_L.
		/// </summary>
		public SoundPlayData SeBuff(Side side)
		{
			Debug.Log ("SeBuff ".WithColor ("red") + 
				"se_battle@001" + 
				SideSuffix(side)) ;

			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_battle" ;
			data.cueName = "se_battle@001"+SideSuffix(side) ;
			return data ;
		}

		/// <summary>
		/// Cue se_battle@002 plus the side suffix.
		/// </summary>
		public SoundPlayData SeDebuff(Side side)
		{
			Debug.Log ("SeDebuff ".WithColor ("red") + 
				"se_battle@001" + 
				SideSuffix(side)) ;

			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_battle" ;
			data.cueName = "se_battle@002"+SideSuffix(side) ;
			return data ;
		}

		/// <summary>
		/// Cue se_battle@003 plus the side suffix.
		/// </summary>
		public SoundPlayData SeRecovery(Side side)
		{
			Debug.Log ("SeRecovery ".WithColor ("red") + 
				"se_battle@001" + 
				SideSuffix(side)) ;

			SoundPlayData data = new SoundPlayData() ;
			data.cueSheetName = "se_battle" ;
			data.cueName = "se_battle@003"+SideSuffix(side) ;
			return data ;
		}

		// バトル勝利演出時の音源
		public SoundPlayData SeBattleWin
		{
			// Property getters take no Side, so these cues never get a suffix; a new SoundPlayData
			// is built on every read.
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_battle" ;
				data.cueName = "se_battle@004" ;
				return data ;
			}
		}

		// バトル敗北演出時の音源
		public SoundPlayData SeBattleLose
		{
			// The next se_battle number after the win cue, 005.
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_battle" ;
				data.cueName = "se_battle@005" ;
				return data ;
			}
		}

		/// <summary>
		/// Fixed cue se_quest@001, with no side suffix.
		/// </summary>
		public SoundPlayData SeQuestBossWave
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_quest" ;
				data.cueName = "se_quest@001" ;
				return data ;
			}
		}

		/// <summary>
		/// Back on the se_battle sheet at 006, continuing after SeBattleLose's 005.
		/// </summary>
		public SoundPlayData SeDeckReload
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_battle" ;
				data.cueName = "se_battle@006" ;
				return data ;
			}
		}

		/// <summary>
		/// The se_gvg numbers do not follow member order: 008 here, then 003, 001, 009, 004, 005
		/// and 002 below.
		/// </summary>
		public SoundPlayData SeRevival
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_gvg" ;
				data.cueName = "se_gvg@008" ;
				return data ;
			}
		}

		/// <summary>
		/// Uses the se_common sheet, whose name matches the se_common.acb entry in
		/// ResourceFileDefaultConfig's CRIWARE file list.
		/// </summary>
		public SoundPlayData SeCommonWarpEffect
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_common" ;
				data.cueName = "se_common@022" ;
				return data ;
			}
		}

		/// <summary>
		/// Cue se_gvg@003.
		/// </summary>
		public SoundPlayData SeLessTime
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_gvg" ;
				data.cueName = "se_gvg@003" ;
				return data ;
			}
		}

		/// <summary>
		/// Cue se_gvg@001; the count-up and success cues follow.
		/// </summary>
		public SoundPlayData SeUltimateArtReady
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_gvg" ;
				data.cueName = "se_gvg@001" ;
				return data ;
			}
		}

		/// <summary>
		/// Cue se_gvg@009.
		/// </summary>
		public SoundPlayData SeUltimateArtCountUp
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_gvg" ;
				data.cueName = "se_gvg@009" ;
				return data ;
			}
		}

		/// <summary>
		/// Uses a named cue rather than a number: se_gvg@ultimate_art_summon_001.
		/// </summary>
		public SoundPlayData SeUltimateArtSuccess
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_gvg" ;
				data.cueName = "se_gvg@ultimate_art_summon_001" ;
				return data ;
			}
		}

		/// <summary>
		/// Small damage uses se_gvg@004, and the big-damage cue takes the next number, 005.
		/// </summary>
		public SoundPlayData SeGuildShipSmallDamage
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_gvg" ;
				data.cueName = "se_gvg@004" ;
				return data ;
			}
		}

		public SoundPlayData SeGuildShipBigDamage
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_gvg" ;
				data.cueName = "se_gvg@005" ;
				return data ;
			}
		}

		/// <summary>
		/// Cue se_gvg@002 for the destroy effect.
		/// </summary>
		public SoundPlayData SeGuildShipDestroy
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_gvg" ;
				data.cueName = "se_gvg@002" ;
				return data ;
			}
		}

		// UI音源

        // コンボ1消費演出
        public SoundPlayData SeExpireCombo
        {
            // These quest UI cues on se_quest run from 022 to 028, and no member uses 025.
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@022";
                return data;
            }
        }

        // バトル開始シーン
        public SoundPlayData SeStartScene
        {
            // Cue se_quest@023.
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@023";
                return data;
            }
        }

        // バトル開始ポップ
        public SoundPlayData SeCountDown
        {
            // Cue se_quest@024.
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@024";
                return data;
            }
        }

		// バトルタイムアップ演出
		public SoundPlayData SeTimeUp
        {
            // Number 026 follows 024 directly.
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@026";
                return data;
            }
        }

		// バトルゲージMAX演出
		public SoundPlayData SeGuageMax
        {
            // Cue se_quest@027.
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@027";
                return data;
            }
        }

		// バトルレアモンスター演出
		public SoundPlayData SeRareMonster
        {
            // Cue se_quest@028.
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@028";
                return data;
            }
        }

		// ターゲット1
		public SoundPlayData SeTarget01
        {
            // Target cues map index n to se_quest@03n: SeTarget01 is 031, and SeTarget08 is 038.
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@031";
                return data;
            }
        }

		// ターゲット2
		public SoundPlayData SeTarget02
        {
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@032";
                return data;
            }
        }

        // ターゲット3
		public SoundPlayData SeTarget03
        {
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@033";
                return data;
            }
        }

		//ターゲット4
		public SoundPlayData SeTarget04
        {
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@034";
                return data;
            }
        }

        //ターゲット5
		public SoundPlayData SeTarget05
        {
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@035";
                return data;
            }
        }

        //ターゲット6
		public SoundPlayData SeTarget06
        {
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@036";
                return data;
            }
        }

        // ターゲット7
		public SoundPlayData SeTarget07
        {
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@037";
                return data;
            }
        }

        //ターゲット8
		public SoundPlayData SeTarget08
        {
            // The last target cue, 038.
            get
            {
                SoundPlayData data = new SoundPlayData();
                data.cueSheetName = "se_quest";
                data.cueName = "se_quest@038";
                return data;
            }
        }

        // スキル 1
		public SoundPlayData SeSpecial01
		{
			// Skill cues use the se_special sheet, numbered 001 to 007 to match the member's
			// suffix.
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_special" ;
				data.cueName = "se_special@001" ;
				return data ;
			}
		}

		// 2
		public SoundPlayData SeSpecial02
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_special" ;
				data.cueName = "se_special@002" ;
				return data ;
			}
		}

		// 3
		public SoundPlayData SeSpecial03
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_special" ;
				data.cueName = "se_special@003" ;
				return data ;
			}
		}

		// 4
		public SoundPlayData SeSpecial04
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_special" ;
				data.cueName = "se_special@004" ;
				return data ;
			}
		}

		// 5
		public SoundPlayData SeSpecial05
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_special" ;
				data.cueName = "se_special@005" ;
				return data ;
			}
		}

		// 6
		public SoundPlayData SeSpecial06
		{
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_special" ;
				data.cueName = "se_special@006" ;
				return data ;
			}
		}

		// 7
		public SoundPlayData SeSpecial07
		{
			// The highest special cue, se_special@007.
			get
			{
				SoundPlayData data = new SoundPlayData() ;
				data.cueSheetName = "se_special" ;
				data.cueName = "se_special@007" ;
				return data ;
			}
		}

        // 敵出現
		public SoundPlayData SeEnemyAppear
        {
			// Cue se_quest@042, above the target range.
			get
			{
				SoundPlayData data = new SoundPlayData();
				data.cueSheetName = "se_quest";
				data.cueName = "se_quest@042";
				return data;
			}
        }

		// 敵撃破
		public SoundPlayData SeEnemyDeath
		{
			// Enemy defeat uses a lower se_quest number, 014.
			get
			{
				SoundPlayData data = new SoundPlayData();
				data.cueSheetName = "se_quest";
				data.cueName = "se_quest@014";
				return data;
			}
		}

		/// サイド名のサフィックスを返す
		string SideSuffix(Side side)
		{
			// Starts empty, so any Side value other than Left or Right leaves the cue name
			// unchanged; Left gives _L and Right gives _R.
			string suffix = string.Empty ;
			if (side == Side.Left)
				suffix = "_L" ;
			else if (side == Side.Right)
				suffix = "_R" ;
			return suffix ;
		}
	}
}
