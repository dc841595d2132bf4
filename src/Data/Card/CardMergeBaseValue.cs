/*
 * Stored value holding one card data id for the merge base.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Card
{
	[Serializable]
	public class CardMergeBaseValue : StoredValueBase
	{
		/// <summary>カードデータID</summary>
		public int cardDataId;
	}
}
