/*
 * Routes published messages to sinks grouped by the message type they subscribed with. Subscribe
 * and Unsubscribe find or create a per-type NotificationSinkList under a lock on the service.
 * Publishing takes no lock: it offers the message to every per-type list, and each list decides by
 * an "is" test whether its own sinks receive it. A list registered for a base type therefore also
 * receives derived messages.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    public class NotificationMessageService : MarshalByRefObject, INotificationMessageService, IRegisteredNotificationSinkList
    {
        readonly IThreadsafeDictionary<Type, IRegisteredNotificationSinkList> _RegisteredSinks;

        public NotificationMessageService()
        {
            _RegisteredSinks = new ThreadsafeDictionary<Type, IRegisteredNotificationSinkList>();
        }

        public void Subscribe<T>(INotificationSink<T> sink) where T : INotificationMessage
        {
            // The lock makes the lookup and insert one step, so two first subscribers for the same
            // type cannot each create a list with one replacing the other.
            lock (this)
            {
                IRegisteredNotificationSinkList sinkList;

                if (!_RegisteredSinks.TryGetValue(typeof (T), out sinkList))
                {
                    sinkList = new NotificationSinkList<T>();

                    _RegisteredSinks[typeof (T)] = sinkList;
                }

                // The cast holds because the entry stored under typeof(T) is always created as
                // NotificationSinkList<T>.
                var actualSinkList = (INotificationSinkList<T>) sinkList;

                actualSinkList.Add(sink);
            }
        }

        public void Unsubscribe<T>(INotificationSink<T> sink) where T : INotificationMessage
        {
            lock (this)
            {
                IRegisteredNotificationSinkList sinkList;

                // Unsubscribing from a type that never had subscribers does nothing.
                if (_RegisteredSinks.TryGetValue(typeof (T), out sinkList))
                {
                    var actualSinkList = (INotificationSinkList<T>) sinkList;

                    actualSinkList.Remove(sink);
                }
            }
        }

        public void NotifyRegisteredSinksOfMessage<T>(T message) where T : INotificationMessage
        {
            KeyValuePair<Type, IRegisteredNotificationSinkList>[] sinkLists = _RegisteredSinks.GetArray();

            Visitor.Visit(
                sinkLists,
                sinkList =>
                sinkList.Value.NotifyRegisteredSinksOfMessage(message));
        }

        public void NotifyRegisteredSinksOfMessages<T>(IEnumerable<T> messages) where T : INotificationMessage
        {
            Visitor.Visit(messages, NotifyRegisteredSinksOfMessage);
        }

        /// <summary>
        /// Returning null gives this remoted object an unlimited lease, so remoting never expires
        /// it while clients still use it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // see http://msdn.microsoft.com/en-us/library/38y5470f.aspx#Anchor_4
            return null;
        }
    }
}
