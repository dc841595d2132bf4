/*
 * Request type with no fields of its own, marked Serializable rather than MsgpackTypemap.
 */
using Alice.Net.Http.Common;
using System;
namespace Alice.Net.Http.QuestBattle
{
	[Serializable]
	public class QuestBattleFinalizeStageForUserReq : AppReqBase
	{
	}
}
