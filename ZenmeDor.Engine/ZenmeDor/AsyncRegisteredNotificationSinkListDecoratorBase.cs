/*
 * Splits notification into two steps: publishing only stores messages in a thread-safe queue, and
 * DeliverMessages later drains that queue into the wrapped sink list one message at a time. The
 * thread that publishes and the thread that delivers may therefore differ.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public abstract class AsyncRegisteredNotificationSinkListDecoratorBase<T> :
     IAsyncRegisteredNotificationSinkList
     where T : IRegisteredNotificationSinkList
    {

        #region Constructors

        /// <summary>
        /// Throws on null because every later call dereferences the wrapped list; Equals is used
        /// because T is a generic parameter, for which == against null is not always defined.
        /// </summary>
        protected AsyncRegisteredNotificationSinkListDecoratorBase(T decoratedSinkList)
        {
            if (Equals(decoratedSinkList, null))
            {
                throw new ArgumentNullException("decoratedSinkList");
            }

            _DecoratedSinkList = decoratedSinkList;
            _MessageQueue = new ThreadsafeObjectQueue<INotificationMessage>();
        }

        #endregion

        #region Properties

        protected T DecoratedSinkList
        {
            get
            {
                return _DecoratedSinkList;
            }
        }

        #endregion

        #region IRegisteredNotificationSinkList Members

        /// <summary>
        /// Nothing is delivered here; the message waits in the queue until DeliverMessages runs.
        /// </summary>
        public void NotifyRegisteredSinksOfMessage<TMessage>(TMessage message) where TMessage : INotificationMessage
        {
            if (Equals(message, null))
            {
                throw new ArgumentNullException("message");
            }

            _MessageQueue.Push(message);
        }

        public void NotifyRegisteredSinksOfMessages<TMessage>(IEnumerable<TMessage> messages)
         where TMessage : INotificationMessage
        {
            if (messages == null)
            {
                throw new ArgumentNullException("messages");
            }

            // Cast is lazy, so the elements are read and cast only when the resulting sequence is
            // enumerated.
            _MessageQueue.Push(messages.Cast<INotificationMessage>());
        }

        #endregion

        #region IAsyncRegisteredNotificationSinkList Members

        /// <summary>
        /// Keeps pulling until PullItem returns null, so messages pushed by other threads or by
        /// sinks while delivery is running are delivered in the same call.
        /// </summary>
        public void DeliverMessages()
        {
            var message = _MessageQueue.PullItem();
            while (message != null)
            {
                // Each message is forwarded singly with INotificationMessage as the type argument,
                // whatever type it was originally published with.
                _DecoratedSinkList.NotifyRegisteredSinksOfMessage(message);

                message = _MessageQueue.PullItem();
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region Fields

        private readonly IObjectQueue<INotificationMessage> _MessageQueue;
        private readonly T _DecoratedSinkList;

        #endregion

    }
}
