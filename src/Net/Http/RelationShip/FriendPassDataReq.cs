/*
 * Request payload whose only constructor stores the given int in friendPass.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.RelationShip
{
	[MsgpackTypemap]
	public class FriendPassDataReq : AppReqBase
	{
		public int friendPass;
		public FriendPassDataReq(int friendPass)
		{
			this.friendPass = friendPass;
		}
	}
}
