/*
 * Stored value holding one quest stage master id.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Chat
{
	[Serializable]
	public class LatestQuestStageMstIdValue : StoredValueBase
	{
		public int questStageMstId;
	}
}
