using RenvaNix.Core.Local;

namespace Alice.Data.GuildBoxGacha
{
	/// <summary>
	/// One line of the box draw log; isReturn marks a prize that was handed back.
	/// </summary>
	public class GuildBoxGachaLogMessageListDataRecord : RecordBase
	{
		public GuildBoxGachaLogMessageListDataRecord()
		{
		}

		/// <summary>
		/// ユーザー名
		/// </summary>
		public string userName { get; set; }

		/// <summary>
		/// オブジェクト名
		/// </summary>
		public string objectName { get; set; }

		/// <summary>
		/// 返却されているか
		/// </summary>
		public bool isReturn { get; set; }
	}
}
