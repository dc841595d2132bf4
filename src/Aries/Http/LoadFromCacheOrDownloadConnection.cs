using UnityEngine;

namespace Aries.Http {
    public class LoadFromCacheOrDownloadConnection : Connection {
        /// <summary>
        /// Unlike crc and hash, version has no "unset" marker and stays 0 unless a version overload
        /// set it.
        /// </summary>
        int version;
        uint? crc;
        Hash128? hash;

        protected LoadFromCacheOrDownloadConnection(string url) : base(url, null) {}

        public static Connection Create(string url, Hash128 hash) {
            var obj = new LoadFromCacheOrDownloadConnection(url);
            obj.hash = hash;
            return obj;
        }

        public static Connection Create(string url, Hash128 hash, uint crc) {
            var obj = new LoadFromCacheOrDownloadConnection(url);
            obj.hash = hash;
            obj.crc = crc;
            return obj;
        }

        public static Connection Create(string url, int version) {
            var obj = new LoadFromCacheOrDownloadConnection(url);
            obj.version = version;
            return obj;
        }

        public static Connection Create(string url, int version, uint crc) {
            var obj = new LoadFromCacheOrDownloadConnection(url);
            obj.version = version;
            obj.crc = crc;
            return obj;
        }

        /// <summary>
        /// Returns a connection with no hash, version or CRC, so createWWW calls the version
        /// overload with version 0.
        /// </summary>
        public static LoadFromCacheOrDownloadConnection Get(string url) {
            return new LoadFromCacheOrDownloadConnection(url);
        }

        protected override WWW createWWW() {
            // A hash takes priority over version. For example, Create(url, hash, crc) uses the
            // hash-and-CRC overload and ignores version.
            if (hash != null) {
                return (crc != null) ? WWW.LoadFromCacheOrDownload(Url, hash.Value, crc.Value) : WWW.LoadFromCacheOrDownload(Url, hash.Value);
            }
            else {
                return (crc != null) ? WWW.LoadFromCacheOrDownload(Url, version, crc.Value) : WWW.LoadFromCacheOrDownload(Url, version);
            }
        }
    }
}
