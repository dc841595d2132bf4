/*
 * Response type for token creation, carrying the issued token string in its token field.
 */
namespace Aries.Akamai
{
	public class CreateTokenRes : Http.ResBase, Http.TelvonexResBase
	{
		public string token;
	}
}
