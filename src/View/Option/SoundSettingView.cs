/*
 * Drives the sound options panel: three volume sliders feed SoundManager, a dropdown picks the
 * common BGM, and test sounds let the player hear SE and voice levels. SetSoundValue must run
 * before the edit-end handlers and StopAllVoice, because it builds seTest and voiceTest.
 * GetSoundValue copies the slider values back into a caller's config object. Start shows the BGM
 * part only once the BGM mini tutorial is finished, then fills its dropdown and selects the saved
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RenvaNix.Config;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using Alice.Manager.Bgm;
using Alice.View.Common;
using Alice.Data.OptionSetting;
using Aries.Common;
using Alice.ControllerExtension.Tutorial;
using Alice.Model.Tutorial;
using UnityEngine.UI;

namespace Alice.View.Option
{
	public class SoundSettingView : MonoBehaviour
	{
		const string cueSheetPrefix = "cv_";
		const string cuePrefix = "@special_";
		
		[SerializeField]
		private SoundSettingSliderView bgmSliderView;
		[SerializeField]
		private SoundSettingSliderView voiceSliderView;
		[SerializeField]
		private SoundSettingSliderView seSliderView;
		[SerializeField]
		private GameObject BgmParts;

		SoundPlayData seTest;
		SoundPlayData voiceTest;

		void Start()
		{
			// The BGM selector is hidden until the mini tutorial is done, but the dropdown below
			// is still filled.
			BgmParts.SetActive(MiniTutorialControllerExtension.hasFinishMiniTutorial(MiniTutorialType.BgmChangeTutorial));

			// Passing true also finds the dropdown when BgmParts has just been deactivated.
			var drop = BgmParts.GetComponentInChildren<Dropdown>(true);
			drop.ClearOptions();
			
			List<string> listItems = new List<string>();

			var playbackData = BgmManager.GetBgmCommonList();
			foreach (var playback in playbackData)
			{
				// Labels go by position in the list, e.g. the third entry becomes "BGM3".
				listItems.Add("BGM" + (playbackData.IndexOf(playback) + 1));
			}
				
			drop.AddOptions(listItems);

			var config = BgmCommonConfigValue.GetBgmCommonConfigValue();
			// Selects the saved BGM option; the index refers to the order just added.
			drop.value = config.bgmCommonIndex;
		}

		/// <summary>
		/// SEテスト用のCueSheetを作る
		/// </summary>
		void SetSETest()
		{
			var commomSEConfig = DefaultContainer.Resolve<ICommonSeConfig>();
			seTest = commomSEConfig.GetSoundPlayData(CommonSeType.SeButtonSystemClick);
			
		}
		
		/// <summary>
		/// Voiceテスト用のキューシートを作る
		/// </summary>
		/// <param name="characterUniqueId"></param>
		private void SetVoiceTest(int characterUniqueId)
		{	
			// With id 7 the sheet is "cv_07" and the cue "cv_07@special_01" or "cv_07@special_02",
			// since the integer Random.Range excludes its upper bound 3.
			string sheetName = cueSheetPrefix + characterUniqueId.ToString("00");
			string cueName = sheetName + cuePrefix + UnityEngine.Random.Range(1, 3).ToString("00");
			
			//音声の読み込み
			SoundManager.Instance.LoadCueSheet(sheetName, true);
			voiceTest = new SoundPlayData(sheetName, cueName);
		}

		/// <summary>
		/// BGM値を更新する
		/// </summary>
		public void OnBGMValueChanged()
		{
			// The slider view also refreshes its percent label before the value is applied.
			var bgmVolume = bgmSliderView.OnSliderValueChanged();
			SoundManager.Instance.SetVolume(SoundType.Bgm, bgmVolume);
		}
		
		/// <summary>
		/// Voice値を更新する
		/// </summary>
		public void OnVoiceValueChanged()
		{
			float voiceVolume = voiceSliderView.OnSliderValueChanged();
			SoundManager.Instance.SetVolume(SoundType.Voice, voiceVolume);
		}
		
		/// <summary>
		/// SE値を更新する
		/// </summary>
		public void OnSEValueChanged()
		{
			float seVolume = seSliderView.OnSliderValueChanged();
			SoundManager.Instance.SetVolume(SoundType.Se, seVolume);
		}

		/// <summary>
		/// スライダーの音声会話テストをする
		/// </summary>
		public void OnVoiceValueEditEnd()
		{
			// Stopping first restarts the sample on every edit end.
			SoundManager.Instance.Stop(voiceTest);
			SoundManager.Instance.Play(voiceTest);
		}

		/// <summary>
		/// スライダーのSEテスト音楽を鳴らす
		/// </summary>
		public void OnSEValueEditEnd()
		{
			SoundManager.Instance.Stop(seTest);
			SoundManager.Instance.Play(seTest, false);
		}

		/// <summary>
		/// 音楽設定を取得する
		/// </summary>
		/// <param name="characterUniqueId">キャラLayerのユニークID</param>
		/// <param name="volumeConfigValue"></param>
		public void SetSoundValue(int characterUniqueId, VolumeConfigValue volumeConfigValue)
		{
			// Test sounds are rebuilt on each call, so the voice sample follows the given
			// character.
			SetSETest();
			SetVoiceTest(characterUniqueId);
			
			bgmSliderView.SliderValue = volumeConfigValue.bgmVolume;
			seSliderView.SliderValue = volumeConfigValue.seVolume;
			voiceSliderView.SliderValue = volumeConfigValue.voiceVolume;
		}

		/// <summary>
		/// 音楽設定をセットする
		/// </summary>
		/// <param name="volumeConfigValue"></param>
		public void GetSoundValue(VolumeConfigValue volumeConfigValue)
		{
			// Despite the name, this writes the current slider values into the passed object.
			volumeConfigValue.bgmVolume = bgmSliderView.SliderValue;
			volumeConfigValue.seVolume = seSliderView.SliderValue;
			volumeConfigValue.voiceVolume = voiceSliderView.SliderValue;
		}
		
		/// <summary>
		/// 設定画面になったら、ボイスを消す
		/// </summary>
		public void StopAllVoice()
		{
			// Stops only the voice test sample, not other voice playback.
			SoundManager.Instance.Stop(voiceTest);
		}
	}
}
