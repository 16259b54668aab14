/*
 * Hands the work of notifying a sink to a scheduler: each Notify wraps the message and the wrapped
 * sink in a job and adds it with an immediate timing, and when the scheduler runs the job it calls
 * the wrapped sink's Notify. The job checks its arguments when built, so bad input fails inside
 * Notify before anything is scheduled.
 */
namespace ZenmeDor
{
    using System;
    using ZenmeDor.Extension;

    public class ScheduledNotificationSinkDecorator<T> :
        INotificationSink<T>
        where T : INotificationMessage
    {
        private readonly INotificationSink<T> _DecoratedSink;
        private readonly IScheduleCollection _Scheduler;

        public ScheduledNotificationSinkDecorator(INotificationSink<T> decoratedSink, IScheduleCollection scheduler)
        {
            if (decoratedSink == null)
            {
                throw new ArgumentNullException("decoratedSink");
            }

            if (scheduler == null)
            {
                throw new ArgumentNullException("scheduler");
            }

            _DecoratedSink = decoratedSink;
            _Scheduler = scheduler;
        }

        #region INotificationSink<T> Members

        public void Notify(T message)
        {
            // Every message gets its own schedule with a fresh Guid for its ImmediateTiming, so
            // two notifications are added as two separate schedules even when the message is the
            // same.
            _Scheduler.Add(new Schedule(new ScheduledNotificationSinkJob(_DecoratedSink, message), new ImmediateTiming(Guid.NewGuid())));
        }

        #endregion

        #region Nested type: ScheduledNotificationSinkJob

        private class ScheduledNotificationSinkJob :
            JobBase
        {
            private readonly T _Message;
            private readonly INotificationSink<T> _Sink;

            public ScheduledNotificationSinkJob(INotificationSink<T> sink, T message)
            {
                if (sink == null)
                {
                    throw new ArgumentNullException("sink");
                }

                // Compares with default(T) rather than null because T may be a value type; for a
                // reference type, a null message throws here, inside Notify, before anything is
                // added to the scheduler.
                if (object.Equals(message, default(T)))
                {
                    throw new ArgumentNullException("message");
                }

                _Sink = sink;
                _Message = message;
            }

            #region Overrides of JobBase

            protected override void RunBase()
            {
                // Runs on whatever thread the scheduler uses for the job, not necessarily the one
                // that called Notify.
                _Sink.Notify(_Message);
            }

            #endregion
        }

        #endregion
    }
}
