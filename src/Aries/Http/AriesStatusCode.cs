using System.Net;

namespace Aries.Http
{
	/// <summary>
	/// HTTP status codes the framework handles by name (AriesHttpException.StatusCode).
	/// </summary>
	public static class AriesStatusCode
	{
		public const HttpStatusCode Unauthorized = HttpStatusCode.Unauthorized;
	}
}
