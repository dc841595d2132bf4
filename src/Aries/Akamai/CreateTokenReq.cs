/*
 * Request type for token creation, declaring no fields beyond those of its bases.
 */
namespace Aries.Akamai
{
	public class CreateTokenReq : Http.ReqBase, Http.TelvonexReqBase
	{
	}
}
