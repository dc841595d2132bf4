using RenvaNix.Core.Local;

namespace Alice.Data.Job
{
	/// <summary>
	/// One quest parameter entry of the job role response; passed through uncached.
	/// </summary>
	public class QuestParameterRecord : RecordBase
	{
	}
}
