/*
 * Connects a collator to a message service: DeliverMessages takes whatever the collator has
 * gathered and republishes it through the wrapped service, while subscriptions and direct
 * notifications go straight to that service. Paired with RemotingNotificationSinkCollatorAdapter,
 * this brings messages collected from another process, plus its active or inactive marker, to
 * local sinks. Nothing here runs on its own; a caller such as
 * ScheduledNotificationMessageServiceDecorator must invoke DeliverMessages.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    public class NotificationCollatorMessageServiceDecorator : IAsyncNotificationMessageService
    {
        private readonly IRegisteredNotificationSinkCollator _Collator;
        private readonly INotificationMessageService _MessageService;

        public NotificationCollatorMessageServiceDecorator(
            INotificationMessageService messageService,
            IRegisteredNotificationSinkCollator collator)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            if (collator == null)
            {
                throw new ArgumentNullException("collator");
            }

            _MessageService = messageService;
            _Collator = collator;
        }

        #region IAsyncNotificationMessageService Members

        /// <summary>
        /// Asks the collator once per call and passes the whole batch through this object's own
        /// NotifyRegisteredSinksOfMessages, which forwards it to the wrapped service.
        /// </summary>
        public void DeliverMessages()
        {
            IEnumerable<INotificationMessage> messages = _Collator.RetrieveMessages();
            this.NotifyRegisteredSinksOfMessages(messages);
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
    }
}
