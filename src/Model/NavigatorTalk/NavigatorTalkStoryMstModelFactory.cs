/*
 * Creates a navigator talk story model around the given record; the story repository calls this
 * once for each row it returns.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.NavigatorTalk
{
	public class NavigatorTalkStoryMstModelFactory : AriesSingleton<NavigatorTalkStoryMstModelFactory>
	{

		public NavigatorTalkStoryMstModel Create (NavigatorTalkStoryMstRecord navigatorTalkStoryMstRecord)
		{
			return new NavigatorTalkStoryMstModel (navigatorTalkStoryMstRecord);
		}
	}
}
