using System.Security.Cryptography;
using System.Text;

namespace Aries.Http
{
	/// <summary>
	/// Signs a Telvonex API request: the lowercase hex SHA-256 of the encoded body goes in the
	/// X-SIGNATURE request header (nothing for an empty body).
	/// </summary>
	public static class APISigning
	{
		public const string SignatureHeader = "X-SIGNATURE";

		public static void Sign(ITelvonexAPI api, byte[] payload)
		{
			if (api == null || payload == null)
			{
				return;
			}
			byte[] hash;
			using (var sha = SHA256.Create())
			{
				hash = sha.ComputeHash(payload);
			}
			var sb = new StringBuilder(hash.Length * 2);
			foreach (var b in hash)
			{
				sb.Append(b.ToString("x2"));
			}
			api.RequestHeader[SignatureHeader] = sb.ToString();
		}
	}
}
