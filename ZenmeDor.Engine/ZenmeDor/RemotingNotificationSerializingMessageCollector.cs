/*
 * Server-side half of the serialized remoting path: it asks a message collector for a client's
 * pending messages and turns each into a byte array, so only byte arrays cross the remoting
 * boundary and the client deserializes them itself.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class RemotingNotificationSerializingMessageCollector : MarshalByRefObject, IRemotingNotificationSerializationCollector
    {
        private readonly IRemotingNotificationMessageCollector _MessageCollector;

        public RemotingNotificationSerializingMessageCollector(IRemotingNotificationMessageCollector collector)
        {
            if (collector == null)
            {
                throw new ArgumentNullException("collector");
            }

            _MessageCollector = collector;
        }

        #region IRemotingNotificationSerializationCollector Members

        public byte[][] CollectRemotingNotifications(Guid remotingClientId)
        {
            IEnumerable<INotificationMessage> unsentMessages = _MessageCollector.CollectRemotingNotifications(remotingClientId);

            NotificationToByteArrayValueAdapter adapter = new NotificationToByteArrayValueAdapter();

            // ToArray forces every message to be serialized inside this call, in the collector's
            // order; one message that cannot be serialized makes the whole call throw.
            byte[][] serializedMessages = (from notification in unsentMessages select adapter.Transform(notification)).ToArray();
            return serializedMessages;
        }

        #endregion

        #region Overrides of MarshalByRefObject

        /// <summary>
        /// A null lease keeps this object alive for as long as the process runs, independent of
        /// client calls.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #endregion
    }
}
