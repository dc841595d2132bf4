/*
 * Request whose body holds nothing beyond the fields inherited from AppReqBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetCurrentDeckDataReq : AppReqBase
	{
	}
}
