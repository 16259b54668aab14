/*
 * Runs an action until it succeeds, sleeping a random 0 to 2999 milliseconds after each failed
 * attempt and rethrowing the last failure.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace ZenmeDor
{
    public static class RetryTask
    {
        private const int MaximumRetryWait = 3000;
        private static readonly Random RandomGenerator = new Random();

        [DebuggerStepThrough]
        public static void Perform(Action retryTask, int maximumAttempts)
        {
            if (retryTask == null)
            {
                throw new ArgumentNullException("retryTask");
            }

            var attempt = 0;
            while (attempt < maximumAttempts)
            {
                try
                {
                    retryTask();

                    break;
                }
                catch
                {
                    // With maximumAttempts 3, failures on attempts 0 and 1 sleep and retry, and a
                    // failure on attempt 2 is rethrown; zero or less never runs the task.
                    if (attempt == maximumAttempts - 1)
                    {
                        throw;
                    }
                    var wait = RandomGenerator.Next(MaximumRetryWait);
                    Thread.Sleep(wait);
                }
                attempt++;
            }
        }
    }
}
