/*
 * Extension methods that call an action for each item of a sequence with its zero-based position,
 * either in order on the calling thread or with each item on its own new thread and at most
 * maxThreads running at once. In the threaded path the caller enumerates and starts threads,
 * polling every 20 milliseconds while the limit is reached; each item thread records any exception
 * on the shared evaluator and lowers the running count. The caller then waits for the count to
 * reach zero and rethrows a recorded exception wrapped in EvaluatorVisitorException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace ZenmeDor
{
    public static class Visitor
    {
        /// <summary>
        /// A null visitor is not caught here, since the wrapping lambda is never null; it fails
        /// only when the first item is visited, and not at all for an empty sequence.
        /// </summary>
        [DebuggerStepThrough]
        public static void Visit<T>(this IEnumerable<T> visitCollection, Action<T> visitor)
        {
            visitCollection.Visit((item,
                                   index) => visitor(item));
        }

        [DebuggerStepThrough]
        public static void Visit<T>(this IEnumerable<T> visitCollection, Action<T, int> visitor)
        {
            // Checked before the sequence, so a null visitor throws even when the sequence is
            // null.
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }

            // A null sequence is treated as empty.
            if (visitCollection != null)
            {
                var index = 0;
                foreach (var item in visitCollection)
                {
                    visitor(item,
                            index);
                    index++;
                }
            }
        }

        public static void VisitEvaluateOnThreadPool<T>(this IEnumerable<T> visitCollection, Action<T> visitor,
                                                        int maxThreads)
        {
            // As in the sequential overload, a null visitor slips past the evaluator's check
            // inside this wrapper and fails on the item's own thread.
            visitCollection.VisitEvaluateOnThreadPool(new Action<T, int>((item,
                                                                          index) => visitor(item)), maxThreads);
        }

        public static void VisitEvaluateOnThreadPool<T>(this IEnumerable<T> visitCollection, Action<T, int> visitor,
                                                        int maxThreads)
        {
            // A null sequence returns without validating visitor or maxThreads.
            if (visitCollection != null)
            {
                var visitorEvaluator = new ThreadsafeVisitorEvaluator<T>(visitor,
                                                                         visitCollection,
                                                                         maxThreads);
                visitorEvaluator.Visit();
            }
        }

        #region Nested type: ThreadsafeVisitorEvaluator

        /// <summary>
        /// Runs items on separate threads, capping how many run at once; the count and recorded
        /// exception are shared between the caller and item threads.
        /// </summary>
        private class ThreadsafeVisitorEvaluator<T>
        {
            private readonly IEnumerable<T> _Items;
            private readonly int _MaxThreads;
            private readonly Action<T, int> _Vistor;
            /// <summary>
            /// Guarded by lock(this); if several items fail, the last one recorded wins.
            /// </summary>
            private Exception _Exception;

            /// <summary>
            /// Number of started but unfinished item threads, changed with Interlocked and polled
            /// without a lock.
            /// </summary>
            private int _CurrentThreadCount;

            public ThreadsafeVisitorEvaluator(Action<T, int> visitor, IEnumerable<T> items, int maxThreads)
            {
                if (visitor == null)
                {
                    throw new ArgumentNullException("visitor");
                }
                if (items == null)
                {
                    throw new ArgumentNullException("items");
                }

                if (maxThreads < 1)
                {
                    throw new ArgumentOutOfRangeException("maxThreads");
                }

                _Vistor = visitor;
                _Items = items;
                _MaxThreads = maxThreads;
            }

            public void Visit()
            {
                _CurrentThreadCount = 0;
                var index = 0;
                foreach (var item in _Items)
                {
                    // With maxThreads 2 and two items running, the third waits until one finishes.
                    WaitForAvailableThread();
                    // Incremented before Start so an item that finishes at once cannot drive the
                    // count below zero.
                    Interlocked.Increment(ref _CurrentThreadCount);
                    var evaluator = new ThreadsafeItemEvaluator(item,
                                                                this,
                                                                index);
                    evaluator.Start();
                    index++;
                }

                WaitForCompletedThreads();
                // Catches an exception recorded after the last wait loop observed a zero count.
                CheckForException();
            }

            private void WaitForCompletedThreads()
            {
                while (_CurrentThreadCount > 0)
                {
                    Thread.Sleep(20);
                    // Throwing here stops waiting; threads still running carry on unobserved.
                    CheckForException();
                }
            }

            public void CompletedThread()
            {
                Interlocked.Decrement(ref _CurrentThreadCount);
            }

            private void SetException(Exception exception)
            {
                lock (this)
                {
                    _Exception = exception;
                }
            }

            private void WaitForAvailableThread()
            {
                while (_CurrentThreadCount >= _MaxThreads)
                {
                    Thread.Sleep(20);
                    // A recorded failure stops further items from starting.
                    CheckForException();
                }
            }

            private void CheckForException()
            {
                lock (this)
                {
                    if (_Exception != null)
                    {
                        throw new EvaluatorVisitorException(_Exception);
                    }
                }
            }

            #region Nested type: ThreadsafeItemEvaluator

            private class ThreadsafeItemEvaluator : ThreadsafeEvaluatorBase
            {
                private readonly int _Index;
                private readonly T _Item;
                private readonly ThreadsafeVisitorEvaluator<T> _Owner;

                public ThreadsafeItemEvaluator(T item, ThreadsafeVisitorEvaluator<T> owner, int index)
                {
                    if (owner == null)
                    {
                        throw new ArgumentNullException("owner");
                    }

                    _Item = item;
                    _Owner = owner;
                    _Index = index;
                }

                protected override void Evaluate()
                {
                    try
                    {
                        // The nested class reads the owner's private visitor directly.
                        _Owner._Vistor(_Item,
                                       _Index);
                    }
                    catch (Exception exception)
                    {
                        _Owner.SetException(exception);
                    }
                    finally
                    {
                        // Runs even when the visitor throws, so the caller's wait loops cannot
                        // spin forever on a stale count.
                        _Owner.CompletedThread();
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
