/*
 * Turns raw response bytes into a Res, using the request URL and the response headers.
 */
using System.Collections.Generic;

namespace Aries.Http
{
    public interface IBinaryResponseDeserializer
    {
		Res DeserializeResponse<Res>(byte[] response,
									 string url,
									 Dictionary<string, string> responseHeader);
    }
}
