/*
 * Sound file loading settings, with one fixed value: the cv_ file prefix, returned as a constant
 * on every read.
 */
using UnityEngine;
using RenvaNix.Config;
using RenvaNix.Manager.Sound;


namespace Alice.Config
{
	/// <summary>
	/// サウンドファイルの読み込みのための設定クラス
	/// </summary>
	public class SoundFileDefaultConfig : ISoundFileConfig
	{
		public SoundFileDefaultConfig()
		{

		}

		/// <summary>
		/// cv_ファイルの接頭辞
		/// </summary>
		public string cvFilePrefix {
			get { return "cv_"; }
		}
	}
}
