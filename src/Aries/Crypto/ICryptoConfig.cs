/*
 * Supplies a HashAlgorithm seeded from a secret key, plus the hash key, the salt and the crypto
 * key strings.
 */
using System.Security.Cryptography;

namespace Aries.Crypto
{
    public interface ICryptoConfig
    {
        HashAlgorithm GetHashAlgorithm(byte[] secretKey);

        string HashKey { get; }
        string HashSalt { get; }
        string CryptoKey { get; }
    }
}
