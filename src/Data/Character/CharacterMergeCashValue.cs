/*
 * Stored value holding a single character master id.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Character
{
	[Serializable]
	public class CharacterMergeCashValue : StoredValueBase
	{
		public int characterMstId;
	}
}
