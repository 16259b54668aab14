/*
 * Holds the sinks subscribed to one message type and delivers matching messages to each of them.
 * Messages that are not a T, including null, are skipped without error.
 */
using System.Collections.Generic;

namespace ZenmeDor
{
    public class NotificationSinkList<T> : ThreadsafeList<INotificationSink<T>>, INotificationSinkList<T>
        where T : INotificationMessage
    {
        public void Notify(T message)
        {
            INotificationSink<T>[] sinkList = GetArray();

            Visitor.Visit(sinkList, sink => sink.Notify(message));
        }

        public void NotifyRegisteredSinksOfMessage<TMessage>(TMessage message) where TMessage : INotificationMessage
        {
            if (message is T)
            {
                // Casting through object is needed because the compiler will not convert one
                // generic parameter directly to another.
                var typedMessage = (T) (object) message;

                Notify(typedMessage);
            }
        }

        public void NotifyRegisteredSinksOfMessages<T1>(IEnumerable<T1> messages) where T1 : INotificationMessage
        {
            Visitor.Visit(messages, NotifyRegisteredSinksOfMessage);
        }
    }
}
