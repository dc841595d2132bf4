/*
 * Provides crypto settings for login: an HMAC-SHA256 factory keyed by the caller's secret, a fixed
 * hash key and salt, and a crypto key that is derived once and cached.
 */
using System.Security.Cryptography;
using Aries.Crypto;

namespace Alice.Config
{
	internal class LoginCryptoConfig : ICryptoConfig
	{
		public LoginCryptoConfig()
		{
		}

		#region ICryptoConfig

		public HashAlgorithm GetHashAlgorithm(byte[] secretKey)
		{
			// Returns a new instance on each call, so disposing it falls to the caller.
			return new HMACSHA256(secretKey);
		}

		public string HashKey
		{
			get { return "HASH_KEY_PLACEHOLDER"; }
		}

		public string HashSalt
		{
			get { return "HASH_SALT_PLACEHOLDER"; }
		}

		public string CryptoKey
		{
			get
			{
				// Computed on first read through Hash.HashString and reused afterwards.
				if (string.IsNullOrEmpty(cryptoKey))
				{
					cryptoKey = Hash.HashString("CRYPTO_KEY_SEED_PLACEHOLDER", 16);
				}
				return cryptoKey;
			}
		}
		private string cryptoKey;
		#endregion ICryptoConfig
	}
}
