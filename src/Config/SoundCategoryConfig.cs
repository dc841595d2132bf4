using UnityEngine;
using RenvaNix.Config;

namespace Alice.Config{
	// 以下のカテゴリは主にフェードアウトを制御するのが目的
	// ・设定する场合：CRI Atom Craft から確認して今あるカテゴリを登録する必要がある
	// ・編集が終わったら、cri/PJV_Sound.acf を出力して Mod/SoundFile に上書きする

	public class SoundCategoryConfig : ISoundCategoryConfig{
		public SoundCategoryConfig()
		{

		}

		// カテゴリの情報は　acb/PJV_Sound/Category で確認できる
		// ＊指定されていないカテゴリは 0 に設定されているため、0 で指定してください

		/// <summary>
		/// BGMカテゴリ
		/// </summary>
		public int[] bgmCategory {
			// Category 0 also catches every category not set in the tool, so BGM fades take in
			// unassigned cues too.
			get { return new int[] { 0 }; }
		}

		/// <summary>
		/// SEカテゴリ（キャラクター動作以外）
		/// </summary>
		public int[] seCategory {
			// Numbers must match the categories in the exported sound config; one number should
			// not appear in two lists.
			get { return new int[] { 1, 2, 4, 5, 6 }; }
		}

		/// <summary>
		/// Voiceカテゴリ
		/// </summary>
		public int[] voiceCategory {
			get { return new int[] { 3, 7, 8 }; }
		}
	}
}
