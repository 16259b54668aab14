using System;
using System.Collections.Generic;

namespace ZenmeDor.Threadsafe
{
    /// <summary>
    /// Wrapper on an IEnumerable for evaluation in a worker thread.
    /// </summary>
    public class ThreadsafeEnumerableEvaluator<T> : ThreadsafeEvaluatorBase
    {
        #region Private Members

        /// <summary>
        /// Underlying source.
        /// </summary>
        private readonly System.Collections.Generic.IEnumerable<T> _Source;

        /// <summary>
        /// Exception chached to throw if an excetion occurred during
        /// evaluation.  This exception will be passed on nested through
        /// the evaluator engines for clean handling on the calling thread.
        /// </summary>
        private Exception _EvaluationException;

        /// <summary>
        /// Set once the caller stops taking items, so the worker stops evaluating the source.
        /// </summary>
        private volatile bool _Stopped;

        #endregion

        /// <summary>
        /// Constructor used to set value data required by
        /// ThreadsafeEnumerableEvaluatorBase.
        /// </summary>
        /// <param name="source"></param>
        public ThreadsafeEnumerableEvaluator(System.Collections.Generic.IEnumerable<T> source)
        {
            // A null source fails here on the calling thread rather than later on the worker.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
                                               
            _Source = source;

            // The worker pushes into this thread-safe queue while the caller pulls from it.
            Queue = new ThreadsafeObjectQueue<T>();
        }

        #region ThreadsafeEvaluatorBase Implementation

        public IObjectQueue<T> Queue { get; private set; }

        /// <summary>
        /// Any exceptions that arise during the course of evaluation.
        /// Should be thread safe.
        /// </summary>
        public Exception EvaluationException
        {
            get
            {
                // Locking on this makes a write by the worker visible to the reader on the calling
                // thread.
                lock (this)
                {
                    return _EvaluationException;
                }
            }
            private set
            {
                lock (this)
                {
                    _EvaluationException = value;
                }
            }
        }

        /// <summary>
        /// Contains the code used to run on the worker thread of the evaluator.
        /// </summary>
        protected override void Evaluate()
        {
            // Catching every exception keeps it from ending the worker thread unseen; the caller
            // rethrows it after draining the queue.
            try
            {   
                // Assign the enumeration to the queue.
                foreach (var val in _Source)
                {
                    if (_Stopped)
                    {
                        break;
                    }

                    // Items keep their enumeration order, since there is one producer and the
                    // queue is first-in first-out.
                    Queue.Push(val);
                }
            }
            catch (Exception e)
            {
                // To be thrown by calling thread.
                EvaluationException = e;
            }
        }

        #endregion

        /// <summary>
        /// Stops the evaluation of the source after the item being evaluated.
        /// </summary>
        public void Stop()
        {
            _Stopped = true;
        }
    }
}
