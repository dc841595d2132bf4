using RenvaNix.Core.Local;

namespace Alice.Data.Job
{
	/// <summary>
	/// One job role entry of the job role response; passed through uncached.
	/// </summary>
	public class JobRoleRecord : RecordBase
	{
	}
}
