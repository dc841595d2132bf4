/*
 * Computes a retry delay in seconds that grows exponentially with failed attempts, is capped at a
 * maximum and is then shortened by up to 10% random noise.
 */
using System;

namespace Aries.Http.Util
{
    public static class DelayCalculator
    {
        public static double ExponentialDelay(int failedAttempts, double maxDelayInSeconds = 64)
        {
            // (2^n − 1)/2: attempts 1, 2 and 3 give 0.5, 1.5 and 3.5 seconds before the cap and
            // noise.
            double delay = (Math.Pow(2, failedAttempts) - 1) / 2.0;
            
            if (maxDelayInSeconds < delay)
            {
                delay = maxDelayInSeconds;
            }
            
            System.Random rand = new System.Random();
            
            // Add a little noise to delay
            double noize = delay * 0.1;
            delay -= noize * rand.NextDouble();
            
            return delay;
        }
    }
}
