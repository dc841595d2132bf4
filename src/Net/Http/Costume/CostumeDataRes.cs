/*
 * Reply listing costume records, which CostumeApi registers into the local Rdb.
 */
using Alice.Data.Costume;
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Costume
{
	[MsgpackTypemap]
	public class CostumeDataRes : AppResBase
	{
		public CostumeDataRecord[] costumeDataList;
	}
}
