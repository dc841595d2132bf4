/*
 * Repeatedly runs Connectivity checks from a main-thread coroutine until one succeeds, then
 * dispatches OnReachable and stops. ActivateOnce starts polling only when not already active.
 * Cancel stops it on the poll loop's next frame.
 */
using System.Collections;
using Aries.Coroutines;
using Aries.Signals;

namespace Aries.Http.Util
{
    public static class ReachabilityNotifier
    {
        private static bool active = false;
        private static Connectivity connectivity;
        private static bool checking;
        
        public static Signal OnReachable = new Signal();
        
        public static void ActivateOnce() {
            if(!active) {
                active = true;
                AriesCoroutine.RunInMainThread(
                                               () =>{
                                               connectivity = new Connectivity();
                                               checking = false;
                                               AriesCoroutine.Process(poll(), ()=>{active = false;});
                                               });
            }
        }
        
        public static void Cancel() {
            active = false;
        }
        
        public static  IEnumerator poll() {
            while(active) {
                // The checking flag keeps at most one Connectivity check running; the next one
                // starts on the first frame after the previous callback clears it.
                if(!checking) {
                    checking = true;
                    connectivity.Check((Connectivity.Status status)=>{
                                       checking = false;
                                       if (status == Connectivity.Status.Available) {
                                       // Clearing active before the dispatch ends the poll loop,
                                       // so a listener can call ActivateOnce again.
                                       active = false;
                                       OnReachable.Dispatch();
                                       }
                                       });
                }
                yield return null;
            }
        }
    }
}
