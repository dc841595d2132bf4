/*
 * Shared request base joining ReqBase and TelvonexReqBase; AppMsgPackDataApi requires it.
 */
using Aries.Http;

namespace Alice.Net.Http.Common
{
	public class AppReqBase : ReqBase, TelvonexReqBase
	{
	}
}
