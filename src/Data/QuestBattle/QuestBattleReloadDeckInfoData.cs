/*
 * Carries the SP used when the deck is reloaded.
 */
using System;

using RenvaNix.Core.Local;

using MsgPack.Serialization;

namespace Alice.Data.QuestBattle
{
	[MsgpackTypemap]
	[DumpAttribute]
	[Serializable]
	public class QuestBattleReloadDeckInfoData
	{
		public int usedSp;
	}
}
