// Stand-in for BestHTTP's HTTPManager and the ICertificateVerifyer that BestHTTP's copy of BouncyCastle adds: the verifier asked about the server's certificates during TLS.
using System;
using Org.BouncyCastle.Asn1.X509;

namespace Org.BouncyCastle.Crypto.Tls
{
	public interface ICertificateVerifyer
	{
		/// <summary>Answers whether the server's certificate chain (the server's own first) is trusted.</summary>
		bool IsValid(Uri serverUri, X509CertificateStructure[] certs);
	}
}

namespace BestHTTP
{
	public static class HTTPManager
	{
		/// <summary>
		/// When set, TLS connections (the socket.io websocket) ask it about the server's
		/// certificates instead of the system's checks.
		/// </summary>
		public static Org.BouncyCastle.Crypto.Tls.ICertificateVerifyer DefaultCertificateVerifyer { get; set; }
	}
}
