using System.Security.Cryptography;
using System.Text;

namespace Aries.Crypto
{
	/// <summary>
	/// Hash helpers.
	/// </summary>
	public static class Hash
	{
		/// <summary>
		/// The lowercase hex SHA-256 of the UTF-8 text, cut to length characters.
		/// </summary>
		public static string HashString(string text, int length)
		{
			byte[] hash;
			using (var sha = SHA256.Create())
			{
				hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
			}
			var sb = new StringBuilder(hash.Length * 2);
			foreach (var b in hash)
			{
				sb.Append(b.ToString("x2"));
			}
			var hex = sb.ToString();
			return length < hex.Length ? hex.Substring(0, length) : hex;
		}
	}
}
