/*
 * The text counterpart of IBinaryResponseDeserializer, which turns a response string into a Res.
 */
using System.Collections.Generic;

namespace Aries.Http
{
    public interface ITextResponseDeserializer
    {
		Res DeserializeResponse<Res>(string response, string url, Dictionary<string, string> responseHeader);
    }
}
