/*
 * Drives message delivery from a schedule: the constructor registers a job with the scheduler that
 * calls DeliverMessages on this decorator whenever the timing fires, and Dispose removes that
 * schedule again. Publishing, subscribing and unsubscribing pass through unchanged, so the wrapped
 * asynchronous service still queues messages and this class only decides when they are flushed.
 * Until Dispose runs, the scheduler holds the job, and through it this decorator and the wrapped
 * service.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using ZenmeDor.Extension;

    public class ScheduledNotificationMessageServiceDecorator : IAsyncNotificationMessageService
    {
        private readonly IAsyncNotificationMessageService _MessageService;
        private readonly ISchedule _Schedule;
        private readonly IScheduleCollection _Scheduler;

        public ScheduledNotificationMessageServiceDecorator(
         IAsyncNotificationMessageService messageService,
         ITiming timing,
         IScheduleCollection scheduler)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            if (timing == null)
            {
                throw new ArgumentNullException("timing");
            }

            if (scheduler == null)
            {
                throw new ArgumentNullException("scheduler");
            }

            // The wrapped service is stored before the schedule is added, so a job the scheduler
            // runs at once already has a service to deliver to.
            _MessageService = messageService;
            // The job holds this decorator rather than the wrapped service, so a scheduled
            // delivery goes through the same DeliverMessages as a manual call.
            _Schedule = new Schedule(new DeliverMessagesJob(this), timing);
            _Scheduler = scheduler;
            _Scheduler.Add(_Schedule);
        }

        #region IAsyncNotificationMessageService Members

        public void DeliverMessages()
        {
            _MessageService.DeliverMessages();
        }

        #endregion

        #region INotificationMessageService Members

        public void Subscribe<T>(INotificationSink<T> sink) where T : INotificationMessage
        {
            _MessageService.Subscribe(sink);
        }

        public void Unsubscribe<T>(INotificationSink<T> sink) where T : INotificationMessage
        {
            _MessageService.Unsubscribe(sink);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Removes the exact schedule added in the constructor; the wrapped service is not
            // disposed here.
            _Scheduler.Remove(_Schedule);
        }

        #endregion

        #region IRegisteredNotificationSinkList Members

        public void NotifyRegisteredSinksOfMessage<T>(T message) where T : INotificationMessage
        {
            _MessageService.NotifyRegisteredSinksOfMessage(message);
        }

        public void NotifyRegisteredSinksOfMessages<T>(IEnumerable<T> messages) where T : INotificationMessage
        {
            _MessageService.NotifyRegisteredSinksOfMessages(messages);
        }

        #endregion

        #region Nested type: DeliverMessagesJob

        /// <summary>
        /// Job whose run step is a single DeliverMessages call on the owner it was given.
        /// </summary>
        private class DeliverMessagesJob : JobBase
        {
            private readonly IAsyncNotificationMessageService _MessageServiceOwner;

            public DeliverMessagesJob(IAsyncNotificationMessageService messageServiceOwner)
            {
                if (messageServiceOwner == null)
                {
                    throw new ArgumentNullException("messageServiceOwner");
                }

                _MessageServiceOwner = messageServiceOwner;
            }

            #region Overrides of JobBase

            protected override void RunBase()
            {
                _MessageServiceOwner.DeliverMessages();
            }

            #endregion
        }

        #endregion
    }
}
