/*
 * Field-less request whose body comes wholly from AppReqBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleSetUnitInfoReq : AppReqBase
	{
	}
}
