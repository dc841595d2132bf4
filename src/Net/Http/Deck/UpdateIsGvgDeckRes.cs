/*
 * Reply to the Gvg deck update with outcome, message and user data.
 */
using Alice.Data.User;
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class UpdateIsGvgDeckRes : AppResBase
	{
		public bool result;

		public string message;

		public UserDataRecord userData;
	}
}
