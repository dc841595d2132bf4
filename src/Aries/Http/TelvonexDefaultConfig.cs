/*
 * Default ITelvonexConfig. It holds the base URL given at construction and fixed polling and retry
 * values: a 1-second polling interval, a 5-second polling timeout, no retries and a 30-second
 * maximum retry delay. Every getter is virtual.
 */
using UnityEngine;

namespace Aries.Http {
    public class TelvonexDefaultConfig
        : ITelvonexConfig
    {
        protected string baseURL;

        public TelvonexDefaultConfig(string baseURL) {
            this.baseURL = baseURL;
        }

        public virtual float GetPollingInterval() {
            // 秒
            return 1f; 
        }

        public virtual int GetPollingTimeout() {
            // 秒
            return 5; 
        }

        public virtual int GetMaxRetryCount() {
            return 0;
        }

        public virtual float GetMaxRetryDelay() {
            // 秒
            return 30f;
        }

        public virtual string GetBaseURL() {
            return baseURL;
        }
    }
}
