/*
 * Supplies default connection settings: a 30-second request timeout, one retry, one concurrent
 * remote connection, no concurrent local connections and a 65536-byte download buffer. Each value
 * is a virtual method, so a subclass can override it alone.
 */
using UnityEngine;

namespace Aries.Http {
    public class ConnectionDefaultConfig : IConnectionConfig {
        public virtual float GetRequestTimeout() {
            return 30f;
        }

        public virtual int GetConnectMaxRetry() {
            return 1;
        }

        public virtual int GetMaxConcurrentConnection() {
            return 1;
        }

        public virtual int GetMaxConcurrentLocalConnection() {
            return 0;
        }

        public virtual int GetDownloaderBufferSize() {
            return 65536;
        }
    }
}
