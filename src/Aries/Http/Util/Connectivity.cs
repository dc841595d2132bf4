/*
 * Tests internet connectivity by pinging PingAddress and reporting Available only if the ping
 * finishes within Timeout seconds. Check schedules the check coroutine on the main thread and
 * passes its result to the caller's callback. The coroutine first consults Reachability, so a
 * device with no network reports NotAvailable without pinging.
 */
using UnityEngine;
using Aries;
using System;
using System.Collections;

namespace Aries.Http.Util
{
    public class Connectivity
    {
        public enum Status {
            NotAvailable,
            Available
        }

        public static string PingAddress = "8.8.8.8";
        public static float Timeout = 2;

        public Connectivity()
        {
        }

        public void Check(Action<Status> resultCallback)
        {
            Aries.Coroutines.AriesCoroutine.RunInMainThread(() =>
                                                            {
                                                                Aries.Coroutines.AriesCoroutine.Process(
                                                                                                        check((status)=>{
                                                                                                        resultCallback(status);
                                                                                                        }), null);
                                                            });
        }

        IEnumerator check(Action<Status> resultCallback)
        {
            var result = Status.NotAvailable;
            if(Reachability.Reachable) {
                var ping = new Ping(PingAddress);
                var start = System.DateTime.Now;
                // Polls once per frame; a ping still pending after Timeout seconds leaves the
                // result at NotAvailable.
                while((System.DateTime.Now - start).TotalSeconds < Timeout) {

                    if (ping.isDone)
                    {
                        result = Status.Available;
                        break;
                    }
                    yield return null;
                }
            }
            // Reached whether the loop breaks, times out or is skipped, so the callback runs once
            // per check.
            resultCallback(result);
        }
    }
}
