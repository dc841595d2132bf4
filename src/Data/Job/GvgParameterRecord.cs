using RenvaNix.Core.Local;

namespace Alice.Data.Job
{
	/// <summary>
	/// One guild battle parameter entry of the job role response; passed through uncached.
	/// </summary>
	public class GvgParameterRecord : RecordBase
	{
	}
}
