using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeDor.Threadsafe
{
    /// <summary>
    /// Defines LINQ-style extensions of threadsafe objects.
    /// </summary>
    public static class ThreadsafeExtensions
    {
        /// <summary>
        /// Performs evaluation of the enumeration on a worker thread.  Takes advantage
        /// of yield to block the caller as it is waiting to pull from the queue that the
        /// background thread is evaluating.  Will throw an exception on the calling thread if a worker thread
        /// throws an exception during evaluation for any reason.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static IEnumerable<T> EvaluateOnWorkerThread<T>(this IEnumerable<T> source)
        {
            // This check runs only when the enumeration first starts, because the method is an
            // iterator.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            ThreadsafeEnumerableEvaluator<T> evaluator = new ThreadsafeEnumerableEvaluator<T>(source);

            // Start the queue loading in a worker thread.
            evaluator.Start();

            // Block the calling thread on the state of the queue.  As the queue
            // fills, hand out elements from the queue.  The enumeration ends
            // once the background thread is finished and the queue is empty.
            // A caller that stops early disposes the enumeration, which stops the worker.
            try
            {
                while (!evaluator.Finished || evaluator.Queue.Count > 0)
                {
                    while (evaluator.Queue.Count > 0)
                    {
                        // PullItem runs only after Count > 0, and the caller is the only consumer, so
                        // an item is there to take.
                        T val = evaluator.Queue.PullItem();
                        yield return val;
                    }

                    // Sleep to permit other calls to engage the queue.
                    System.Threading.Thread.Sleep(20);
                }
            }
            finally
            {
                evaluator.Stop();
            }

            // Items produced before the failure are yielded first, then the wrapped exception is
            // thrown.
            if (evaluator.EvaluationException != null)
            {
                throw new EvaluateWorkerThreadException(evaluator.EvaluationException);
            }
        }
    }
}
