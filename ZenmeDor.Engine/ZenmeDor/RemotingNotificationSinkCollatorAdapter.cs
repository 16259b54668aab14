/*
 * Presents a remote message collector as a local collator under a fixed client id, so a process
 * polling it always receives a marker telling whether the remote side answered. Each retrieval
 * yields an active event followed by the collected messages or, if anything failed, a single
 * inactive event. The constructor without an id picks a fresh Guid, which the coordinator on the
 * other side treats as a new client.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Elmerio.Notification;

    public class RemotingNotificationSinkCollatorAdapter : IRegisteredNotificationSinkCollator, IDisposable
    {
        /// <summary>
        /// The same id is sent on every call, and the coordinator uses it to find this client's
        /// collator.
        /// </summary>
        private readonly Guid _ClientId;
        private readonly IRemotingNotificationMessageCollector _Collector;

        public RemotingNotificationSinkCollatorAdapter(IRemotingNotificationMessageCollector remotingCollector)
            : this(Guid.NewGuid(), remotingCollector)
        {
        }

        public RemotingNotificationSinkCollatorAdapter(Guid clientId, IRemotingNotificationMessageCollector remotingCollector)
        {
            if (clientId.Equals(Guid.Empty))
            {
                throw new ArgumentOutOfRangeException("clientId");
            }

            if (remotingCollector == null)
            {
                throw new ArgumentOutOfRangeException("remotingCollector");
            }

            _ClientId = clientId;
            _Collector = remotingCollector;
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region IRegisteredNotificationSinkCollator Members

        public IEnumerable<INotificationMessage> RetrieveMessages()
        {
            IEnumerable<INotificationMessage> results;
            try
            {
                // The result is copied into a new collection inside the try block, so failures
                // while enumerating a lazily produced result are caught here too.
                IEnumerable<INotificationMessage> remotingMessages = _Collector.CollectRemotingNotifications(_ClientId);
                IEnumerator<INotificationMessage> enumerator = remotingMessages.GetEnumerator();
                Collection<INotificationMessage> remotingResults = new Collection<INotificationMessage>();
                // The active event is added first, so two remote messages give a result of three
                // items: the event, then those two.
                IRemotingActiveEvent activeMessage = new RemotingActiveEvent();
                remotingResults.Add(activeMessage);
                while (enumerator.MoveNext())
                {
                    remotingResults.Add(enumerator.Current);
                }
                results = remotingResults;
            }
            catch
            {
                // Any exception, including a lost connection, becomes one inactive event instead
                // of reaching the caller.
                IRemotingInactiveEvent inactiveMessage = new RemotingInactiveEvent();
                results = new INotificationMessage[] { inactiveMessage };
            }
            return results;
        }

        #endregion
    }
}
