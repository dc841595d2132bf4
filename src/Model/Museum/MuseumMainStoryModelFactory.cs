/*
 * Creates a museum main story model around the given response without checking it.
 */
using Alice.Net.Http.Museum;
using Aries.Common;

namespace Alice.Model.Museum
{
	public class MuseumMainStoryModelFactory : AriesSingleton<MuseumMainStoryModelFactory>
	{
		public MuseumMainStoryModel Create (GetMainScenarioProgressRes res)
		{
			return new MuseumMainStoryModel (res);
		}
	}
}
