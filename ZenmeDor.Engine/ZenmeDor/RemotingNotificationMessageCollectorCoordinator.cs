/*
 * Keeps one collator per remote client id, created on that client's first request, so each client
 * collects its own copy of the monitor notification messages published on the service. The
 * collators live in a DictionaryCache built from the scheduler, timing and cacheExpiry, and each
 * call returns what that client's collator has gathered since it was last asked.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using ZenmeDor.Collections;
    using Elmerio.Notification;
    using ZenmeDor.Extension;

    public class RemotingNotificationMessageCollectorCoordinator : IRemotingNotificationMessageCollector
    {
        #region Fields

        private readonly INotificationMessageService _MessageService;
        private readonly IDictionary<Guid, IRegisteredNotificationSinkCollator> _RegisteredSinks;

        #endregion

        #region Constructors

        public RemotingNotificationMessageCollectorCoordinator(
            INotificationMessageService messageService,
            ITiming timing,
            IScheduleCollection scheduler,
            TimeSpan cacheExpiry)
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

            // Zero or negative expiry is refused; any positive span is passed to the cache
            // unchanged.
            if (cacheExpiry <= TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException("cacheExpiry");
            }

            _MessageService = messageService;
            // The message service is kept only to subscribe each new collator; this class never
            // publishes to it.
            _RegisteredSinks = new DictionaryCache<Guid, IRegisteredNotificationSinkCollator>(scheduler, timing, cacheExpiry);
        }

        #endregion

        #region IRemotingNotificationMessageCollector Members

        public IEnumerable<INotificationMessage> CollectRemotingNotifications(Guid remotingClientId)
        {
            if (remotingClientId.Equals(Guid.Empty))
            {
                throw new ArgumentOutOfRangeException("remotingClientId");
            }

            IRegisteredNotificationSinkCollator collator;
            // A client's collator is created and subscribed only here, so messages published
            // before its first call are not collected for it; a client polling for the first time
            // gets at most what arrived during that subscription.
            if (!_RegisteredSinks.TryGetValue(remotingClientId, out collator))
            {
                // Only IMonitorNotificationMessage is collated, so other message types never reach
                // remote clients through this path.
                collator = new RegisteredNotificationSinkCollator<IMonitorNotificationMessage>(_MessageService);
                _RegisteredSinks[remotingClientId] = collator;
            }

            return collator.RetrieveMessages();
        }

        #endregion
    }
}
