/*
 * MessagePack reply carrying only a result flag and a message.
 */
namespace Alice.Net.Http.Common
{
	[MsgpackTypemap]
	public class BasicResponce : AppResBase
	{
		public bool result;

		public string message;
	}
}
