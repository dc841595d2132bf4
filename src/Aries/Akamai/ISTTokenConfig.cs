/*
 * Declares one method that returns the URL string used to create a token.
 */
namespace Aries.Akamai
{
    public interface ISTTokenConfig
    {
        string CreateTokenUrl();
    }
}
