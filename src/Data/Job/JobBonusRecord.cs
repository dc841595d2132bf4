using RenvaNix.Core.Local;

namespace Alice.Data.Job
{
	/// <summary>
	/// Stat bonuses that one job adds to the guild battle deck.
	/// </summary>
	public class JobBonusRecord : RecordBase
	{
		public int jobMstId { get; set; }
		public int attackBonus { get; set; }
		public int defenceBonus { get; set; }
	}
}
