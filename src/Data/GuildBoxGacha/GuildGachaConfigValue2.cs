/*
 * Keeps the guild box gacha screen's first-display flag in the local key-value store.
 * GetGuildGachaConfigValue reads it, falling back to a new instance, and SetGuildGachaConfigValue
 * writes it back, so a changed flag persists only after the set call.
 */
using Aries.Common;
using RenvaNix.Core.Local;
using System;

namespace Alice.Data.GuildBoxGacha
{
	/// <summary>
	/// ギルド箱ガチャ
	/// </summary>
	[Serializable]
	[Dump]
	public class GuildGachaConfigValue2 : StoredValueBase
	{
		/// <summary>
		/// 最初の画面表示かどうか
		/// </summary>
		public bool isFirstTransition;

		public GuildGachaConfigValue2()
		{
			//最初は最初の遷移に関するフラグを立てておく
			isFirstTransition = true;
		}

		/// <summary>
		/// ストアを取得する
		/// </summary>
		/// <returns>ストア</returns>
		public static GuildGachaConfigValue2 GetGuildGachaConfigValue()
		{
			GuildGachaConfigValue2 guildGachaConfigValue = AriesSingleton<RenvaNix.Core.Local.Kvs>.Instance.GetDataSync<GuildGachaConfigValue2>();

			if (ReferenceEquals(guildGachaConfigValue, null))
			{
				// A fresh instance has isFirstTransition set to true, so a user with nothing
				// stored counts as seeing the screen first.
				guildGachaConfigValue = new GuildGachaConfigValue2();
			}
			return guildGachaConfigValue;
		}

		/// <summary>
		/// ストアを更新する
		/// </summary>
		/// <param name="guildGachaConfigValue">ストア</param>
		public static void SetGuildGachaConfigValue(GuildGachaConfigValue2 guildGachaConfigValue)
		{
			AriesSingleton<RenvaNix.Core.Local.Kvs>.Instance.SetDataRecursive(guildGachaConfigValue);
		}
	}
}
