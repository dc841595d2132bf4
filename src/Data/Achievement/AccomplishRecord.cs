using RenvaNix.Core.Local;

namespace Alice.Data.Achievement
{
	/// <summary>
	/// Progress of one platform achievement as the server reports it.
	/// </summary>
	public class AccomplishRecord : RecordBase
	{
		public string achievementId { get; set; }
		public double progress { get; set; }
		public bool isComplete { get; set; }
	}
}
