/*
 * Event data for an unreachable network. Listeners may change WaitingApproach and the wait
 * timeout, which default to WaitAndError and 10000 ms.
 */
using UnityEngine;
using System;

namespace Aries.Http {
    public class NetworkUnreachableArgs : EventArgs {
        public NetworkUnreachableArgs() {
            WaitingApproach = NetworkWaitingApproach.WaitAndError;
            WaitTimeoutMilliSeconds = 10000;
        }

        public NetworkWaitingApproach WaitingApproach { get; set; }
        public int WaitTimeoutMilliSeconds { get; set; }
    }
}
