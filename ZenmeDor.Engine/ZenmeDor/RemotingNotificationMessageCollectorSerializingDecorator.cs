/*
 * Client-side counterpart of RemotingNotificationSerializingMessageCollector: it fetches the byte
 * arrays that collector produced for a client and deserializes each back into a notification
 * message. The remote byte-array interface is thereby presented as an ordinary message collector.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    public class RemotingNotificationMessageCollectorSerializingDecorator : IRemotingNotificationMessageCollector
    {
        private readonly IRemotingNotificationSerializationCollector _Collector;

        public RemotingNotificationMessageCollectorSerializingDecorator(
            IRemotingNotificationSerializationCollector serializingCollector)
        {
            if (serializingCollector == null)
            {
                throw new ArgumentNullException("serializingCollector");
            }

            _Collector = serializingCollector;
        }

        #region IRemotingNotificationMessageCollector Members

        public IEnumerable<INotificationMessage> CollectRemotingNotifications(Guid remotingClientId)
        {
            // Messages are gathered into a list in the order received, so the result is fully
            // built before it is returned.
            IList<INotificationMessage> notifications = new List<INotificationMessage>();

            byte[][] serializedMessages = _Collector.CollectRemotingNotifications(remotingClientId);
            IValueAdapter<INotificationMessage, byte[]> adapter = new ByteArrayToNotificationMessageValueAdapter();

            foreach (byte[] serializedMessage in serializedMessages)
            {
                // A message failing with SerializationException is skipped and the rest are still
                // returned; three arrays with an unreadable second one yield two messages. Any
                // other exception ends the call.
                try
                {
                    INotificationMessage notification = adapter.Transform(serializedMessage);
                    notifications.Add(notification);
                }
                catch (SerializationException)
                {
                }
            }

            return notifications;
        }

        #endregion
    }
}
