/*
 * Stored value caching the special gauge points gathered so far.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Clean
{
	[Serializable]
	public class CleanTempValue : StoredValueBase
	{
		/// <summary>現在の一時的な必殺ゲージにキャッシュするポイント</summary>
		public int currentSpecialPoint;
	}
}
