/*
 * Reports whether Unity sees any network reachability, either carrier data or local network.
 */
using UnityEngine;

namespace Aries.Http.Util
{
    public static class Reachability
    {
        public static bool Reachable
        {
            get { return Application.internetReachability != NetworkReachability.NotReachable; }
        }
    }
}
