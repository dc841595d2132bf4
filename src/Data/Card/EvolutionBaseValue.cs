/*
 * Stored value holding one card data id for the evolution base.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Card
{
	[Serializable]
	public class EvolutionBaseValue : StoredValueBase
	{
		/// <summary>カードデータID</summary>
		public int cardDataId;
	}
}
