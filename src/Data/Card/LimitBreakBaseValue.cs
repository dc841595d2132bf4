/*
 * Stored value holding one card data id for the limit break base.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Card
{
	[Serializable]
	public class LimitBreakBaseValue : StoredValueBase
	{
		/// <summary>カードデータID</summary>
		public int cardDataId;
	}
}
