using System;
using System.Security.Cryptography;
using System.Text;

namespace Aries.Crypto
{
	/// <summary>
	/// Symmetric encryption of HTTP bodies with the configured key (AES-CBC, PKCS7, block size =
	/// key size). Same wire form as Aries.Http.Util.EncodingUtility.Crypto: a random first block is
	/// encrypted ahead of the data, and on decryption the first cipher block serves as the IV.
	/// </summary>
	public static class BasicCrypto
	{
		public static byte[] Encrypt(string key, byte[] data)
		{
			var keyBytes = Encoding.UTF8.GetBytes(key);
			using (var aes = Create(keyBytes))
			{
				aes.GenerateIV();
				var iv = aes.IV;
				var buf = new byte[iv.Length + data.Length];
				Array.Copy(iv, buf, iv.Length);
				Array.Copy(data, 0, buf, iv.Length, data.Length);
				using (var encryptor = aes.CreateEncryptor())
				{
					return encryptor.TransformFinalBlock(buf, 0, buf.Length);
				}
			}
		}

		public static byte[] Decrypt(string key, byte[] data)
		{
			if (data == null || data.Length == 0)
			{
				return data;
			}
			var keyBytes = Encoding.UTF8.GetBytes(key);
			using (var aes = Create(keyBytes))
			{
				var iv = new byte[keyBytes.Length];
				Array.Copy(data, iv, iv.Length);
				aes.IV = iv;
				using (var decryptor = aes.CreateDecryptor())
				{
					return decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
				}
			}
		}

		private static Aes Create(byte[] key)
		{
			var aes = Aes.Create();
			aes.KeySize = key.Length * 8;
			aes.Key = key;
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			return aes;
		}
	}
}
