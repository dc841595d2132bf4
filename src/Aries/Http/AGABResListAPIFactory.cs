/*
 * Builds AGABResListAPI objects for a URL and copies the factory's default finish, cancel,
 * logical-error, progress, sign and error handlers onto each one.
 */
namespace Aries.Http
{
	public class AGABResListAPIFactory : TelvonexMsgPackAPIFactory
	{
		public AGABResListAPIFactory():base()
		{
        }

		public AGABResListAPI AGCreate(string url)
		{
			var header = createRequestHeader(url);
			var api = new AGABResListAPI(url);
			api.DefaultFinishHandler = DefaultFinishHandler;
			api.DefaultCancelHandler = DefaultCancelHandler;
			api.DefaultLogicalErrorHandler = DefaultLogicalErrorHandler;
			api.OnProgress = DefaultProgressHandler;
			api.OnSign = DefaultSignHandler;
			api.OnError = DefaultErrorHandler;
			return api;
		}
	}
}
