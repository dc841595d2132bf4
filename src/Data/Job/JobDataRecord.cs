using RenvaNix.Core.Local;

namespace Alice.Data.Job
{
	/// <summary>
	/// Local row for one job the user holds.
	/// </summary>
	public class JobDataRecord : RecordBase
	{
		public int jobMstId { get; set; }
	}
}
