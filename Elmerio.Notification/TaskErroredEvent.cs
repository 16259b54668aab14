/*
 * Abstract event for a task that failed. It holds the exception and the elapsed duration, and
 * builds its log message from a subclass summary followed by the exception details.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    [Serializable]
    public abstract class TaskErroredEvent : TaskEvent, IErroredEvent
    {
        /// <summary>
        /// The doubled braces survive this first Format, so the template becomes "{0}", newline,
        /// "Error details:", newline, "{1}", which is later filled with the subclass summary and
        /// the exception text.
        /// </summary>
        public static readonly string ErrorTemplate = string.Format("{{0}}{0}Error details:{0}{{1}}", Environment.NewLine);

        private readonly TimeSpan _Duration;

        private readonly Exception _Error;

        protected TaskErroredEvent(Guid taskId, Exception error, TimeSpan duration)
            : base(taskId)
        {
            // Unlike TaskCompletedEvent, this event does not range-check the duration.
            if (error == null) throw new ArgumentNullException("error");
            _Error = error;
            _Duration = duration;
        }

        public Exception Error
        {
            get { return _Error; }
        }

        public TimeSpan Duration { get { return _Duration; } }

        protected override string GetLogEntryMessage()
        {
            return string.Format(ErrorTemplate, GetErrorLogEntryMessage(), _Error);
        }

        protected abstract string GetErrorLogEntryMessage();
    }
}
