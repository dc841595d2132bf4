/*
 * Shared reply base joining ResBase and TelvonexResBase; AppMsgPackDataApi requires it.
 */
using Aries.Http;

namespace Alice.Net.Http.Common
{
	public class AppResBase : ResBase, TelvonexResBase
	{
	}
}
