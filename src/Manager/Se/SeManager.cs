/*
 * Static helpers that turn game events into sound-effect cue names and play them through
 * SoundManager. Battle hit cues are built from weapon type, action type and screen side. Hit cues
 * and the tutorial cues go through PlaySeBase, which loads the cue sheet on demand before playing.
 * The other helpers call Play directly with fixed or data-driven names, so their cue sheets must
 * already be loaded. Cue names take the form sheet@cue.
 */
using Alice.Config.Battle;
using Alice.Data.Mst;
using Alice.Model.Mst;
using Alice.View.Character;
using UnityEngine;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Manager.Sound;

namespace Alice.Manager.Se
{
	/// <summary>
	/// SE再生処理クラス
	/// </summary>
	public class SeManager
	{
		/// <summary>
		/// ダメージを受けるSEを再生
		/// </summary>
		/// <param name="weaponType">武器属性</param>
		/// <param name="actionType">アクション種類</param>
		/// <param name="side">SE再生位置(L, C, Rがある)</param>
		public static void PlayHitDamageSe(WeaponType weaponType, ActionType actionType,
			Side side = Side.Center)
		{
			var cueSheeetName = "se_attack";
			var cueName = string.Empty;

			// Skill example: weaponType 3 formats as "03" and gets "_01", giving "03_01"; with
			// Side.Left, SetSide makes it "03_01_L", and PlaySeBase plays "se_attack@03_01_L".
			if (actionType == ActionType.Skill)
			{
				cueName = ((int) weaponType).ToString("D2") + "_" + 1.ToString("D2");
			    SetSide(ref cueName, side);
                PlaySeBase(cueSheeetName, cueName);
			}
			else if (actionType == ActionType.NormalAttack)
			{
				// Normal attacks share one cue for every weapon, and the side suffix still
				// applies, e.g. "00_00_R". Any other action type leaves cueName empty and plays
				// nothing, though the log below still runs.
				cueName = "00_00";
				SetSide(ref cueName, side);
				PlaySeBase(cueSheeetName, cueName);
			}

			Debug.Log("PlayHitDamageSe ".WithColor("red") + cueName);
		}

		public static void PlayHitDamageSeTutorial(WeaponType weaponType, ActionType actionType)
		{
			var cueSheeetName = "se_attack";
			var cueName = string.Empty;

			if (actionType == ActionType.Skill)
			{
				// Unlike PlayHitDamageSe, the tutorial skill cue uses index 03 and gets no side
				// suffix, so weapon 3 gives "03_03".
				cueName = ((int)weaponType).ToString("D2") + "_03";
				PlaySeBase(cueSheeetName, cueName);
			}
			else if (actionType == ActionType.NormalAttack)
			{
				cueName = "00_00";
				PlaySeBase(cueSheeetName, cueName);
			}
		}

		public static void PlayTutorialStart()
		{
			var cueSheeetName = "se_tutorial";
			var cueName = "001";

			PlaySeBase(cueSheeetName, cueName);
		}

		public static void PlayTutorialNameSuccess()
		{
			var cueSheeetName = "se_tutorial";
			var cueName = "002";

			PlaySeBase(cueSheeetName, cueName);
		}

        /// <summary>
        /// SE再生
        /// </summary>
        /// <param name="cueSheetName">キューシートの名前</param>
        /// <param name="seName">キュー名</param>
        private static void PlaySeBase(string cueSheetName, string seName)
        {
            // The cue passed to SoundManager carries the sheet prefix, so sheet "se_tutorial" and
            // "001" give "se_tutorial@001".
            var cueName = cueSheetName + "@" + seName;

            // まだ読み込んでなかったらロードする
            if (!SoundManager.Instance.IsExist(cueSheetName, cueName))
            {
                SoundManager.Instance.LoadCueSheet(cueSheetName, true);
            }

            // Existence is checked again after loading, so a cue the sheet does not contain is
            // skipped silently instead of played.
            if (SoundManager.Instance.IsExist(cueSheetName, cueName))
            {
                SoundManager.Instance.Play(cueSheetName, cueName);
            }
        }

        /// <summary>
        /// 流す音の場所変える - L, C, R
        /// </summary>
        /// <param name="seName"></param>
        /// <param name="side"></param>
        private static void SetSide(ref string seName, Side side)
        {
            // Side.Center, or any value other than Left and Right, adds no suffix, so the centre
            // cue is the bare name.
            var sideName = string.Empty;
            if (side == Side.Left)
            {
                sideName = "_L";
            }
            else if (side == Side.Right)
            {
                sideName = "_R";
            }
            seName += sideName;
        }

		public static void TestPlaySound(string sheedName, string cueName)
		{
			SoundManager.Instance.Play(sheedName, cueName);
		}

		/// <summary>
		/// 奥義専用SE
		/// </summary>
		/// <param name="cueSheetName"></param>
		/// <param name="typeNum"></param>
		/// <param name="isAttack"></param>
		public static void PlayUltimateSe(string cueSheetName, int typeNum, bool isAttack)
		{
			var cueName = string.Empty;
			// The caller's sheet name is prefixed into the cue and the number is padded to three
			// digits, so sheet "se_x" with typeNum 7 gives "se_x@ultimate_art_attack_007".
			if (isAttack)
			{
				cueName = cueSheetName + "@ultimate_art_attack_" + typeNum.ToString("000");
			}
			else
			{
				cueName = cueSheetName + "@ultimate_art_appear_" + typeNum.ToString("000");
			}
			Debug.LogWarning(cueName);
			SoundManager.Instance.Play(cueSheetName, cueName);
		}

		/// <summary>
		/// ナイトメア専用SE
		/// </summary>
		/// <param name="cueSheetName"></param>
		public static void PlayNightmareSe(string cueSheetName)
		{
			var cueName = cueSheetName + "@006";
			Debug.LogWarning("PlayNightmareSe : " + cueName);
			SoundManager.Instance.Play(cueSheetName, cueName);
		}

	    public static void QuestBossDieSlow(string cueSheetName)
	    {
	        var cueName = cueSheetName + "@046";
	        Debug.LogWarning("QuestBossDieSlow : " + cueName);

	        SoundManager.Instance.Play(cueSheetName, cueName);
	    }

	    public static void QuestBossDieSE(string cueSheetName)
	    {
	        var cueName = cueSheetName + "@045";
            Debug.LogWarning("QuestBossDieSE : " + cueName);
            SoundManager.Instance.Play(cueSheetName, cueName);
        }

        public static void PlayBattleEffectSe(BattleEffectMstModel battleEffectMstModel)
		{
			// A null model, as GetByMstId returns for an unknown id, plays nothing; so does a
			// model lacking either a cue sheet or a cue name.
			if (battleEffectMstModel == null)
			{
				return;
			}

			if (string.IsNullOrEmpty(battleEffectMstModel.CueSheet) ||
			    string.IsNullOrEmpty(battleEffectMstModel.CueName)
			) {
				return;
			}
            SoundManager.Instance.Play(battleEffectMstModel.CueSheet, battleEffectMstModel.CueName);

        }

		public static void PlayFieldToRecoverySe()
		{
			// The field, recovery and siege transitions each use one fixed cue on the se_gvg
			// sheet.
			SoundManager.Instance.Play("se_gvg", "se_gvg@012");
		}

		public static void PlayRecoveryToFieldSe()
		{
			SoundManager.Instance.Play("se_gvg", "se_gvg@013");
		}

		public static void PlayFieldToSiegeSe()
		{
			SoundManager.Instance.Play("se_gvg", "se_gvg@010");
		}

		public static void PlaySiegeToFieldSe()
		{
			SoundManager.Instance.Play("se_gvg", "se_gvg@015");
		}

		public static void PlayGvgStartSe()
		{
			SoundManager.Instance.Play("se_gvg", "se_gvg@007");
		}

		public static void PlayGvgVictorySe()
		{
			SoundManager.Instance.Play("se_gvg", "se_gvg@011");
		}

		public static void PlaySiegeToFieldBgmCoverSe()
		{
			SoundManager.Instance.Play("se_gvg", "se_gvg@014");
		}

		public static void PlayQuestPlayerAppearSe()
		{
		    SoundManager.Instance.Play("se_common", "se_common@022");
		}
    }
}
