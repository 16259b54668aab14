/*
 * Subscribes itself to a message service as a sink for messages of type T and stores every
 * notification in a thread-safe queue until RetrieveMessages pulls them out. Dispose ends the
 * subscription; until then the service keeps pushing matching messages into the queue.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    public class RegisteredNotificationSinkCollator<T> : IRegisteredNotificationSinkCollator, IDisposable, INotificationSink<T>
     where T : INotificationMessage
    {

        #region Constructors

        public RegisteredNotificationSinkCollator(
         INotificationMessageService messageService)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            // The queue is created before subscribing, so a notification arriving during Subscribe
            // already has somewhere to go.
            _MessageService = messageService;
            _NotificationQueue = new ThreadsafeObjectQueue<INotificationMessage>();
            _MessageService.Subscribe(this);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            _MessageService.Unsubscribe(this);
        }

        #endregion

        #region INotificationSink<T> Members

        public void Notify(T message)
        {
            _NotificationQueue.Push(message);
        }

        #endregion

        #region IRegisteredNotificationSinkCollator Members

        public IEnumerable<INotificationMessage> RetrieveMessages()
        {
            // Returns what PullAllItems takes from the queue; messages notified after that wait
            // for a later call.
            return _NotificationQueue.PullAllItems();
        }

        #endregion

        private readonly INotificationMessageService _MessageService;
        private readonly IThreadsafeObjectQueue<INotificationMessage> _NotificationQueue;

    }
}
