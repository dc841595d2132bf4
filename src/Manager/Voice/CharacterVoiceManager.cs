/*
 * Plays character voice lines from per-character cue sheets named "cv_" plus a two-digit id,
 * picking a random variant where an event has several. PlayVoiceBase plays at once,
 * PlaySingleVoiceBase uses SoundManager.PlaySingleVoice, and PlayVoiceBattle adds a shared
 * 30-second cooldown; all three load the sheet on demand through InitPlayVoice. Two static flags
 * are shared by every character. isCool is cleared by VoiceCoolTime. isBossTalking is held while a
 * boss story voice plays and is checked by skill voices. Story voices take their sheet and cue
 * straight from master records, and coroutines run on the singleton instance.
 */
using System.Collections;
using Alice.Model.Clean;
using Alice.Model.QuestBattle;
using Alice.View.Character;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using UnityEngine;
using Alice.Data.Mst;
using RenvaNix.Core;
using RenvaNix.Manager.Sound;

namespace Alice.Manager.Voice
{
	/// <summary>
	/// キャラクターボイス処理クラス
	/// </summary>
	public class CharacterVoiceManager : SingletonMonoBehaviour<CharacterVoiceManager>
	{
		/// <summary>
		/// ボイスプレフィックス
		/// </summary>
		private const string Prefix = "cv_";

		/// <summary>
		/// フレンドクエストのときのボスボイス
		/// </summary>
		private static bool isBossTalking;

		/// <summary>
		/// 連続でかけられないので処理
		/// </summary>
		private static bool isCool;

		/// <summary>
		/// マイページでしゃべる
		/// </summary>
		/// <param name="characterUniqueId"></param>
		public static void PlayMypageRandom(int characterUniqueId)
		{
			//仕様変更：マイページで、再生するボイスは No:1～No:3 それぞれのボイスのうちランダムで再生する。
			var voiceName = "mypage_" + Random.Range(1, 4).ToString("00");

			// Unity's integer Random.Range excludes its upper bound, so Range(1, 4) yields
			// "mypage_01" to "mypage_03"; for character 5 this gives e.g. "cv_05@mypage_02".
			PlaySingleVoiceBase(characterUniqueId, voiceName);
		}

		/// <summary>
		/// 白夜に倒されたらしゃべる
		/// </summary>
		/// <param name="characterUniqueId"></param>
		public static void PlayKillRandom(int characterUniqueId)
		{
			var voiceName = "kill_" + Random.Range(1, 4).ToString("00");
		    // Goes through PlayVoiceBase, so it neither checks nor sets the battle cooldown.
		    PlayVoiceBase(characterUniqueId, voiceName);
		}

	    /// <summary>
	    ///  弱スキルチャットボイス
	    /// </summary>
	    /// <param name="characterUniqueId"></param>
	    public static void PlaySpecialRandom(int characterUniqueId)
	    {
	        // Range(1, 3) gives only "special_01" or "special_02"; "special_03" is played by
	        // PlaySpecialMax.
	        var voiceName = "special_" + Random.Range(1, 3).ToString("00");
            PlayVoiceBase(characterUniqueId, voiceName);
        }

	    /// <summary>
	    ///  弱スキルチャットボイス
	    /// </summary>
	    /// <param name="characterUniqueId"></param>
	    public static void PlaySpecialMax(int characterUniqueId)
	    {
	        var voiceName = "special_03";
	        PlayVoiceBase(characterUniqueId, voiceName);
	    }

		/// <summary>
		/// 戦闘に勝つとしゃべる
		/// </summary>
		/// <param name="characterUniqueId"></param>
		public static void PlayWinRandom(int characterUniqueId)
		{
			var voiceName = "win_" + Random.Range(1, 4).ToString("00");
			// Battle route: skipped entirely while the shared cooldown from any earlier battle
			// voice is running.
			PlayVoiceBattle(characterUniqueId, voiceName);
		}

		/// <summary>
		/// クリーニング用
		/// </summary>
		/// <param name="characterUniqueId"></param>
		public static void PlayWinRandomClean(int characterUniqueId)
		{
			var voiceName = "win_" + Random.Range(1, 4).ToString("00");
			// Same cue pool as PlayWinRandom, but played without the cooldown.
			PlayVoiceBase(characterUniqueId, voiceName);
		}

		/// <summary>
		/// 戦闘に負けるとしゃべる
		/// </summary>
		/// <param name="characterUniqueId"></param>
		public static void PlayLoseRandom(int characterUniqueId)
		{
			// Only two lose variants: Range(1, 3) gives 01 or 02.
			var voiceName = "lose_" + Random.Range(1, 3).ToString("00");
			PlayVoiceBattle(characterUniqueId, voiceName);
		}

		/// <summary>
		/// 奥義
		/// </summary>
		/// <param name="characterUniqueId"></param>
		public static void PlayArt(int characterUniqueId)
		{
			const string voiceName = "art";
			PlayVoiceBattle(characterUniqueId, voiceName);
		}

		/// <summary>
		/// スキルをしゃべる
		/// </summary>
		/// <param name="characterUniqueId"></param>
		public static void PlaySkillRandom(int characterUniqueId, int detailType, int range, int option = 0,
			bool forcePlay = false, Side side = Side.Center)
		{
			// Example: detailType 2, range 1, random variant 2, option 3 and Side.Left give
			// "skill_02_01_02_03_L"; an option of 0 or below adds no option part.
			var voiceName = "skill_" + detailType.ToString("00") + "_" + range.ToString("00") +
			                "_" + Random.Range(1, 3).ToString("00");
			if (option > 0)
			{
				voiceName += "_" + option.ToString("00");
			}
		    SetSide(ref voiceName, side);
			// rand runs from 0 to 99, so without forcePlay the voice plays only for 0 to 29, about
			// 30% of calls. forcePlay skips just this roll; a running boss story voice and the
			// battle cooldown still suppress it.
			var rand = Random.Range(0, 100);
			if (!isBossTalking)
			{
				if (forcePlay || rand < 30)
				{
					PlayVoiceBattle(characterUniqueId, voiceName);
				}
			}
		}

		public static void PlayAlmostDead(int characterUniqueId)
		{
			const string voiceName = "battle_03";
			PlayVoiceBattle(characterUniqueId, voiceName);
		}

		public static void PlayDead(int characterUniqueId)
		{
			const string voiceName = "battle_04";
			PlayVoiceBattle(characterUniqueId, voiceName);
		}

		public static void PlayRevive(int characterUniqueId)
		{
			const string voiceName = "battle_05";
			PlayVoiceBattle(characterUniqueId, voiceName);
		}

		public static void PlayRadioMessageStart(int characterUniqueId, int unique)
		{
			var voiceName = "rm_start_" + unique.ToString("00");
			PlayVoiceBase(characterUniqueId, voiceName);
		}

		public static void PlayRadioMessageStartRandom(int characterUniqueId)
		{
			// Range(1, 10) picks one of nine cues, "rm_start_01" to "rm_start_09".
			var voiceName = "rm_start_" + Random.Range(1, 10).ToString("00");
			PlayVoiceBase(characterUniqueId, voiceName);
		}

		/// <summary>
		/// 声は左から出るか右から出るか
		/// </summary>
		/// <param name="voiceName"></param>
		/// <param name="side"></param>
		private static void SetSide(ref string voiceName, Side side)
		{
			// Center adds nothing, while Left and Right append "_L" or "_R" after any option part.
			var sideName = string.Empty;
			if (side == Side.Left)
			{
				sideName = "_L";
			}
			else if (side == Side.Right)
			{
				sideName = "_R";
			}
			voiceName += sideName;
		}

		/// <summary>
		/// ボスボイスを再生する
		/// </summary>
		/// <param name="talkData"></param>
		public static void PlayBossStory(QuestBossStoryMstModel talkData)
		{
			var cueSheetName = talkData.VoiceQueueSheet;
			var cueName = talkData.VoiceQueueName;

			// Boss voices use the sheet and cue from the master record as given rather than the
			// cv_ naming, and load the sheet when the cue is not yet known.
			if (!SoundManager.Instance.IsExist(cueSheetName, cueName))
			{
				SoundManager.Instance.LoadCueSheet(cueSheetName, true);
			}

			if (SoundManager.Instance.IsExist(cueSheetName, cueName))
			{
				SoundManager.Instance.Play(cueSheetName, cueName);
				// The flag is set only once the cue exists and playback has started. BossTalking
				// clears it when SoundManager stops reporting the cue as playing. If boss voices
				// overlap, each starts its own coroutine and the first to finish clears the flag.
				isBossTalking = true;
				SingletonMonoBehaviour<CharacterVoiceManager>.Instance.StartCoroutine(
					SingletonMonoBehaviour<CharacterVoiceManager>.Instance.BossTalking(cueSheetName, cueName));
			}
		}

		private IEnumerator BossTalking(string cueSheetName, string cueName)
		{
			// WaitWhile polls the lambda every frame, so the flag drops on the first frame the cue
			// is no longer playing.
			yield return new WaitWhile(() => SoundManager.Instance.IsPlaying(cueSheetName, cueName));
			isBossTalking = false;
		}

		/// <summary>
		/// CleaningStoryMstModel
		/// </summary>
		/// <param name="cleaningStoryMstModel"></param>
		public static void PlayCleaningStoryMstModel(CleaningStoryMstModel cleaningStoryMstModel)
		{
			var cueSheetName = cleaningStoryMstModel.VoiceQueueSheet;
			var cueName = cleaningStoryMstModel.VoiceQueueName;

			// Same load-then-recheck sequence as PlayBossStory but without the flag, so these
			// voices do not hold back skill voices.
			if (!SoundManager.Instance.IsExist(cueSheetName, cueName))
			{
				SoundManager.Instance.LoadCueSheet(cueSheetName, true);
			}

			if (SoundManager.Instance.IsExist(cueSheetName, cueName))
			{
				SoundManager.Instance.Play(cueSheetName, cueName);
			}
		}

		public static void PlayQuestStoryMstRecord(AliceQuestStoryMstRecord questStoryMstRecord)
		{
			var cueSheetName = questStoryMstRecord.voiceQueueSheet;
			var cueName = questStoryMstRecord.voiceQueueName;

			if (!SoundManager.Instance.IsExist(cueSheetName, cueName))
			{
				SoundManager.Instance.LoadCueSheet(cueSheetName, true);
			}

			if (SoundManager.Instance.IsExist(cueSheetName, cueName))
			{
				SoundManager.Instance.Play(cueSheetName, cueName);
			}
		}

		/// <summary>
		/// ボイス再生
		/// </summary>
		/// <param name="characterUniqueId"></param>
		/// <param name="voiceName"></param>
		private static void PlayVoiceBase(int characterUniqueId, string voiceName)
		{
			string cueSheetName, cueName;
			// InitPlayVoice builds both names and loads the sheet if needed; a cue still missing
			// afterwards is only logged.
			InitPlayVoice(characterUniqueId, voiceName, out cueSheetName, out cueName);

			if (SoundManager.Instance.IsExist(cueSheetName, cueName))
			{
				SoundManager.Instance.Play(cueSheetName, cueName);
			}
			else
			{
				Debug.Log("PlayVoiceBase was failed because of cueSheetName ".WithColor("red") + cueSheetName +
				          " cueName ".WithColor("red") + cueName);
			}
		}

		private static void InitPlayVoice(int characterUniqueId, string voiceName, out string cueSheetName,
			out string cueName)
		{
			// ToString("00") pads to at least two digits: id 5 gives "cv_05" and id 123 gives
			// "cv_123", and the cue becomes e.g. "cv_05@art".
			cueSheetName = Prefix + characterUniqueId.ToString("00");
			cueName = cueSheetName + "@" + voiceName;

			if (!SoundManager.Instance.IsExist(cueSheetName, cueName))
			{
				SoundManager.Instance.LoadCueSheet(cueSheetName, true);
			}
		}

		private static void PlaySingleVoiceBase(int characterUniqueId, string voiceName)
		{
			string cueSheetName, cueName;
			InitPlayVoice(characterUniqueId, voiceName, out cueSheetName, out cueName);

			if (SoundManager.Instance.IsExist(cueSheetName, cueName))
			{
				SoundManager.Instance.PlaySingleVoice(cueSheetName, cueName);
			}
			else
			{
				Debug.Log("PlayVoiceBase was failed because of cueSheetName ".WithColor("red") + cueSheetName +
				          " cueName ".WithColor("red") + cueName);
			}
		}

		/// <summary>
		/// 一定時間連続でボイスが再生できないようにする
		/// </summary>
		/// <param name="characterUniqueId"></param>
		/// <param name="voiceName"></param>
		private static void PlayVoiceBattle(int characterUniqueId, string voiceName)
		{
			// isCool is set even when PlayVoiceBase found no cue and only logged, so a missing
			// voice still starts the 30-second cooldown for every character.
			if (!isCool)
			{
				PlayVoiceBase(characterUniqueId, voiceName);
				isCool = true;
				SingletonMonoBehaviour<CharacterVoiceManager>.Instance.StartCoroutine(
					SingletonMonoBehaviour<CharacterVoiceManager>.Instance.VoiceCoolTime());
			}
			else
			{
				Debug.Log("Voice: Now on cooltime");
			}
		}

		/// <summary>
		/// 連続でかからないように処理
		/// </summary>
		/// <returns></returns>
		private IEnumerator VoiceCoolTime()
		{
			// WaitForSeconds counts scaled game time, so a Time.timeScale of 0 stretches the
			// cooldown.
			yield return new WaitForSeconds(30);
			isCool = false;
		}
    }
}
