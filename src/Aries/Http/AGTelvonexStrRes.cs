/*
 * Holds a raw response body string, fixed at construction.
 */
namespace Aries.Http
{
    public class AGTelvonexStrRes : ResBase, TelvonexResBase
	{
        public AGTelvonexStrRes(string content)
        {
            data = content;
        }

        public string data { get; private set; }
	}
}
