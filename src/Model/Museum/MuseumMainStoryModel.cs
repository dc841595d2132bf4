/*
 * Wraps a main scenario progress response and exposes its quest stage master id array, reading it
 * from the response on each access.
 */
using Alice.Net.Http.Museum;

namespace Alice.Model.Museum
{
	public class MuseumMainStoryModel
	{
		public GetMainScenarioProgressRes getMainScenarioProgressRes;

		public MuseumMainStoryModel (GetMainScenarioProgressRes getMainScenarioProgressRes)
		{
			this.getMainScenarioProgressRes = getMainScenarioProgressRes;
		}

		public int[] questStageMstIds
		{
			get { return getMainScenarioProgressRes.questStageMstIds; }
		}
	}
}
