/*
 * Queues published messages through the shared queuing base and hands them to the wrapped message
 * service only when DeliverMessages runs.
 */
namespace ZenmeDor
{
    public class AsyncNotificationMessageServiceDecorator :
        AsyncRegisteredNotificationSinkListDecoratorBase<INotificationMessageService>,
        IAsyncNotificationMessageService
    {

        #region Constructors

        public AsyncNotificationMessageServiceDecorator(INotificationMessageService messageService)
            : base(messageService)
        {
        }

        #endregion

        #region INotificationMessageService Members

        /// <summary>
        /// Subscription changes are not queued; they reach the wrapped service at once rather than
        /// waiting for DeliverMessages.
        /// </summary>
        public void Subscribe<T>(INotificationSink<T> sink) where T : INotificationMessage
        {
            DecoratedSinkList.Subscribe(sink);
        }

        public void Unsubscribe<T>(INotificationSink<T> sink) where T : INotificationMessage
        {
            DecoratedSinkList.Unsubscribe(sink);
        }

        #endregion

    }
}
