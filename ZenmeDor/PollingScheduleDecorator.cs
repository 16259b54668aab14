/*
 * Wraps a schedule so that a System.Timers.Timer polls it automatically, passing the job executor
 * given at construction. Start and Stop switch the timer on and off, and a started flag makes
 * repeated calls do nothing. Dispose clears the flag, then stops and releases the timer. Each tick
 * polls the wrapped schedule only if no earlier tick is still polling, so slow jobs cause skipped
 * ticks rather than overlapping polls.
 */
namespace ZenmeDor
{
    using System;
    using System.Threading;
    using System.Timers;
    using Timer = System.Timers.Timer;

    public class PollingScheduleDecorator : ScheduleDecoratorBase, IPollingScheduleDecorator
    {
        /// <summary>
        /// Polling interval in milliseconds used by the shorter constructor.
        /// </summary>
        public const Int32 DefaultPollingInterval = 100;
        readonly IJobExecutor _JobExecutor;
        readonly Mutex _PollingScheduleMutex;
        readonly Timer _Timer;
        Boolean _Started;

        #region Constructors

        public PollingScheduleDecorator(ISchedule schedule, IJobExecutor jobExecutor)
            : this(schedule, DefaultPollingInterval, jobExecutor)
        {
        }

        /// <summary>
        /// Rejects a null executor or a negative interval before the timer is built; the new timer
        /// starts disabled, so nothing is polled until Start is called.
        /// </summary>
        public PollingScheduleDecorator(ISchedule schedule, Int32 pollingInterval, IJobExecutor jobExecutor)
            : base(schedule)
        {
            if (jobExecutor == null)
            {
                throw new ArgumentNullException("jobExecutor");
            }

            if (pollingInterval < 0)
            {
                throw new ArgumentOutOfRangeException("pollingInterval");
            }

            _Timer = new Timer(pollingInterval) { Interval = pollingInterval };
            _Timer.Elapsed += this.TimerTick;

            _Started = false;
            _PollingScheduleMutex = new Mutex();
            _JobExecutor = jobExecutor;
        }

        #endregion

        #region IDisposable Methods

        public void Dispose()
        {
            _Started = false;

            if (_Timer != null)
            {
                if (_Timer.Enabled)
                {
                    _Timer.Stop();
                }

                _Timer.Dispose();
            }
        }

        #endregion

        #region IStartable Methods

        public void Start()
        {
            if (_Started == false)
            {
                _Started = true;
                if (_Timer.Enabled == false)
                {
                    _Timer.Start();
                }
            }
        }

        #endregion

        #region IStoppable Methods

        public void Stop()
        {
            if (_Started)
            {
                _Started = false;
                if (_Timer.Enabled)
                {
                    _Timer.Stop();
                }
            }
        }

        #endregion

        #region Event Handler Methods

        void TimerTick(Object sender, ElapsedEventArgs e)
        {
            // The zero timeout makes this a non-blocking try: Elapsed fires on thread-pool
            // threads, so if a previous tick still holds the mutex, this tick returns without
            // polling.
            if (_PollingScheduleMutex.WaitOne(0, false))
            {
                try
                {
                    this.Schedule.Poll(_JobExecutor);
                }
                finally
                {
                    _PollingScheduleMutex.ReleaseMutex();
                }
            }
        }

        #endregion
    }
}
