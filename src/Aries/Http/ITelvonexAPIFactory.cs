namespace Aries.Http
{
    /// <summary>
    /// ITelvonexAPIのファクトリー
    /// </summary>
    public interface ITelvonexAPIFactory
	{
        /// <summary>
        /// Four overloads: request and response, request only, response only, or neither; the
        /// missing side uses an Empty type.
        /// </summary>
        ITelvonexAPI<reqT, resT> Create<reqT, resT>(string url, reqT req)
            where reqT : TelvonexReqBase;

		/// <summary>
		/// With no response type, TelvonexEmptyRes is used.
		/// </summary>
		ITelvonexAPI<reqT, TelvonexEmptyRes> Create<reqT>(string url, reqT req)
			where reqT : TelvonexReqBase;

		/// <summary>
		/// With no request, TelvonexEmptyReq is used.
		/// </summary>
		ITelvonexAPI<TelvonexEmptyReq, resT> Create<resT>(string url);

		/// <summary>
		/// Both sides are empty.
		/// </summary>
		ITelvonexAPI<TelvonexEmptyReq, TelvonexEmptyRes> Create(string url);

    }
}
