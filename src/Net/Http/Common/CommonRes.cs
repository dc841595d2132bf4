/*
 * MessagePack reply carrying only a success flag and a message.
 */
namespace Alice.Net.Http.Common
{
	[MsgpackTypemap]
	public class CommonRes : AppResBase
	{
		public bool success;

		public string message;
	}
}
