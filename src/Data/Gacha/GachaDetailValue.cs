// 表示に必要な情報を列挙する際の要素
using System;
using System.Collections.Generic;
using UnityEngine;
using Aries.Common;
using Boomlagoon.JSON;
using RenvaNix.Core.Local;

namespace Alice.Data.Gacha
{
	/// <summary>
	/// Stored value listing the gacha series IDs already registered, persisted through the local
	/// key-value store.
	/// </summary>
	[Serializable]
	[Dump]
	public class GachaDetailValue : StoredValueBase
	{
		public List<int> gachaDetailElementList;

		public GachaDetailValue()
		{
			// Starts empty, so a fresh instance answers false to every contains check.
			gachaDetailElementList = new List<int>();
		}

		/// <summary>
		/// ストアを取得する
		/// </summary>
		/// <returns>ストア</returns>
		public static GachaDetailValue GetGachaDetailValue()
		{
			// Read synchronously; if nothing is stored, a new empty instance is returned and
			// nothing is written until an update.
			GachaDetailValue gachaDetailValue = AriesSingleton<RenvaNix.Core.Local.Kvs>.Instance.GetDataSync<GachaDetailValue>();

			if (ReferenceEquals(gachaDetailValue, null))
			{
				gachaDetailValue = new GachaDetailValue();
			}
			return gachaDetailValue;
		}
		/// <summary>
		/// ストアに指定したシリーズ情報が含まれているか
		/// </summary>
		/// <param name="gachaDetailValue">ストア</param>
		/// <param name="gachaSeriesId">ガチャシリーズID</param>
		/// <returns>含まれているか</returns>
		public static bool IsGachaDetailValueContained(GachaDetailValue gachaDetailValue, int gachaSeriesId)
		{
			return gachaDetailValue.gachaDetailElementList.Contains(gachaSeriesId);
		}
		/// <summary>
		/// ストアに指定したシリーズ情報を登録する
		/// </summary>
		/// <param name="gachaDetailValue">ストア</param>
		/// <param name="gachaSeriesId">ガチャシリーズID</param>
		public static void UpdateGachaDetailValue(GachaDetailValue gachaDetailValue, int gachaSeriesId)
		{
			// Skips IDs already present, so the list holds no duplicates and the store is written
			// only on a real change; registering series 5 twice saves once.
			if (!IsGachaDetailValueContained(gachaDetailValue, gachaSeriesId))
			{
				gachaDetailValue.gachaDetailElementList.Add(gachaSeriesId);
				AriesSingleton<RenvaNix.Core.Local.Kvs>.Instance.SetDataRecursive(gachaDetailValue);
			}
		}
	}
}
