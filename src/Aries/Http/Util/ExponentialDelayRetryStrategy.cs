/*
 * Retry policy that counts attempts and, while under maxAttempts, runs the caller's goAhead after
 * an exponential delay from DelayCalculator; Reset starts the count over.
 */
using System;
using UnityEngine;
using Aries.Coroutines;

namespace Aries.Http.Util
{
    public class ExponentialDelayRetryStrategy : IRetryStrategy
    {
        int attempts;
        int maxAttempts;
        float maxDelayInSeconds;

        public ExponentialDelayRetryStrategy(int maxAttempts = 5, float maxDelayInSeconds = 64)
        {
            this.maxAttempts = maxAttempts;
            this.maxDelayInSeconds = maxDelayInSeconds;
        }

        public bool MakeChance(Action goAhead)
        {
            attempts++;
            // The count rises before this check, so the default of 5 allows four retries, with
            // delays of about 0.5, 1.5, 3.5 and 7.5 seconds.
            if (maxAttempts <= attempts)
            {
                return false;
            }

            var delay = DelayCalculator.ExponentialDelay(attempts, maxDelayInSeconds);

            AriesCoroutine.Process(new WaitForSeconds((float)delay), goAhead);

            return true;
        }

        public void Reset()
        {
            attempts = 0;
        }

        public int Attempts
        {
            get { return attempts; }
        }

    }
}
