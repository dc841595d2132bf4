/*
 * Creates a navigator talk master model around the given record without a null check.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.NavigatorTalk
{
	public class NavigatorTalkMstModelFactory : AriesSingleton<NavigatorTalkMstModelFactory>
	{
		public NavigatorTalkMstModel Create (NavigatorTalkMstRecord navigatorTalkMstRecord)
		{
			return new NavigatorTalkMstModel (navigatorTalkMstRecord);
		}
	}
}
