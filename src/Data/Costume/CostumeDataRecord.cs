using RenvaNix.Core.Local;

namespace Alice.Data.Costume
{
	/// <summary>
	/// Local row for one costume the user owns.
	/// </summary>
	public class CostumeDataRecord : RecordBase
	{
		public int costumeMstId { get; set; }
	}
}
