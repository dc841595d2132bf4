/*
 * Support code for the reflector connection: TLS certificate pinning for BestHTTP, JSON envelope
 * parsing and default endpoint settings. CertificateVerifierInjector fetches a list of allowed
 * thumbprints and installs a CertificateVerifier as HTTPManager's default verifier. That verifier
 * accepts a server only if the thumbprint of the first certificate in the chain is on the list.
 * JsonUtility unwraps messages whose payload is itself a JSON string, and ReflectorConfigDefault
 * supplies overridable URLs and a timeout.
 */
using System.Security.Cryptography;
using System;
using System.Text;
using Aries.Http;
using LitJson;
using UnityEngine;
using BestHTTP.SocketIO;
using Aries.Common;

using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Asn1.X509;
using BestHTTP;

namespace Aries.Reflector
{
    internal class CertificateVerifier : ICertificateVerifyer
    {
        string[] thumbprints = new string[] { };
        public CertificateVerifier(string[] thumbprints)
        {
            this.thumbprints = thumbprints;
        }

        public bool Failed { get; private set; }

        /// <summary>
        /// Compares the SHA-1 thumbprint of the first certificate in the chain with each listed
        /// thumbprint; both sides are upper-cased, so case does not matter. An empty chain or an
        /// empty list fails, and Failed records the outcome of the most recent check.
        /// </summary>
        public bool IsValid(Uri serverUri, X509CertificateStructure[] certs)
        {
            if (certs.Length == 0)
            {
                Failed = true;
                return false;
            }

            if (thumbprints.Length == 0)
            {
                Failed = true;
                return false;
            }

            var cert = certs[0];
            var thisCert = new System.Security.Cryptography.X509Certificates.X509Certificate2(cert.GetEncoded());
            var thumb = thisCert.Thumbprint.ToUpper();

            for (int i = 0, length = thumbprints.Length; i < length; i++)
            {
                if (thumbprints[i].ToUpper() == thumb)
                {
                    Failed = false;
                    return true;
                }
            }
            Failed = true;
            return false;
        }
    }

    internal class CertificateVerifierInjector
    {
        public CertificateVerifierInjector()
        {

        }
        /// <summary>
        /// If the installed default verifier has already failed, the thumbprint list is not fetched
        /// again and the callback runs at once; otherwise a fresh list is fetched and a new
        /// verifier is installed before the callback runs.
        /// </summary>
        public static void Inject(Action callback)
        {
            var verifier = HTTPManager.DefaultCertificateVerifyer as CertificateVerifier;
            if (verifier != null && verifier.Failed)
            {
                callback();
                return;
            }
            var config = DefaultContainer.Resolve<IReflectorConfig>();
            TelvonexDataAPI.Post<string[]>(
                TelvonexDataAPI.GetURL(config.GetSslCertListUrl()),
                (certs) =>
                {
                    HTTPManager.DefaultCertificateVerifyer = new CertificateVerifier(certs);
                    callback();
                },
                null,
                null
            );
        }
    }

    public static class JsonUtility
    {
        public static JsonData ResponseToJson(string szResponse)
        {
            JsonData jsonData = JsonMapper.ToObject(szResponse);
            if (jsonData == null)
                return null;

            return jsonData;
        }

        /// <summary>
        /// Reads an envelope: from_uuid goes to fromUuid, which stays empty when the key is absent,
        /// and payload is a JSON-encoded string that is parsed a second time; without payload the
        /// result is null.
        /// </summary>
        public static JsonData ResponseToJson(string szResponse, out string fromUuid)
        {
            JsonData jsonData = JsonMapper.ToObject(szResponse);
            fromUuid = string.Empty;
            if (jsonData.Keys.Contains("from_uuid"))
            {
                fromUuid = jsonData["from_uuid"].GetString();
            }
            if (jsonData.Keys.Contains("payload"))
            {
                return JsonMapper.ToObject(jsonData["payload"].GetString());
            }
            return null;
        }
    }

    public class ReflectorConfigDefault : IReflectorConfig
    {
        public ReflectorConfigDefault()
        {

        }

        /// <summary>
        /// These defaults point at a local server and are virtual, so a subclass can replace them;
        /// the roomId arguments below are not used.
        /// </summary>
        public virtual string GetSslCertListUrl()
        {
            return "http://localhost:8080/reflector-manager/cert_list";
        }
        public virtual string GetJoinRoomRedirectUrl(String roomId)
        {
            return "http://localhost:8080/reflector-manager/mgmt/auth";
        }

        public virtual String GetLeaveRoomRedirectUrl(String roomId)
        {
            return "http://localhost:8080/reflector-manager/mgmt/roomLeave";
        }

        public virtual int GetReflecorTimeout()
        {
            return 30;
        }

        public string GetDefaultNamespace()
        {
            return "/march";
        }
    }
}
