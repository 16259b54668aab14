/*
 * Runs the wrapped job only while holding a mutex, so jobs sharing one mutex run one at a time.
 */
using System;
using System.Threading;

namespace ZenmeDor
{
    public class MutexJobDecorator : JobDecoratorBase
    {
        /// <summary>
        /// When passed as the timeout, -1 makes WaitOne wait without limit.
        /// </summary>
        public const int IndefiniteTimeout = -1;

        private readonly Mutex _JobMutex;
        private readonly int _MutexTimeout;

        public MutexJobDecorator(IJob job, Mutex jobMutex, int mutexTimeout)
            : base(job)
        {
            if (jobMutex == null)
            {
                throw new ArgumentNullException("jobMutex");
            }

            _JobMutex = jobMutex;
            _MutexTimeout = mutexTimeout;
        }

        /// <summary>
        /// A new unnamed mutex serializes only concurrent Run calls on this one decorator.
        /// </summary>
        public MutexJobDecorator(IJob job, int mutexTimeout)
            : this(job, new Mutex(), mutexTimeout)
        {
        }

        public override void Run()
        {
            bool hasMutex = _JobMutex.WaitOne(_MutexTimeout, false);
            // On timeout the job is skipped without signal.
            if (hasMutex)
            {
                try
                {
                    Job.Run();
                }
                finally
                {
                    _JobMutex.ReleaseMutex();
                }
            }
        }
    }
}
