namespace ZenmeDor
{
    using System;

    /// <summary>
    /// This interface is a schedule polled by a timer between <see cref="Start"/> and <see cref="Stop"/>.
    /// </summary>
    public interface IPollingScheduleDecorator : ISchedule, IDisposable
    {
        /// <summary>
        /// This method starts polling.
        /// </summary>
        void Start();

        /// <summary>
        /// This method stops polling.
        /// </summary>
        void Stop();
    }
}
