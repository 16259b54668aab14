/*
 * Serializable base for error events that holds a required exception and a duration, both fixed at
 * construction.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    [Serializable]
    public abstract class ErroredEvent : IErroredEvent
    {
        private readonly TimeSpan _Duration;
        private readonly Exception _Error;

        protected ErroredEvent(Exception error, TimeSpan duration)
        {
            // A null error is rejected, so Error is never null on any instance.
            if (error == null) throw new ArgumentNullException("error");

            _Error = error;
            _Duration = duration;
        }

        public Exception Error { get { return _Error; } }

        public TimeSpan Duration { get { return _Duration; } }
    }
}
