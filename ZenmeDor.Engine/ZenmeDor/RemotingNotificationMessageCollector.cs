/*
 * Base for a remotely reachable collector: it checks the client id and passes the request to a
 * coordinator in the same process, returning that coordinator's messages to the remote caller.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    public abstract class RemotingNotificationMessageCollector : MarshalByRefObject, IRemotingNotificationMessageCollector
    {
        private readonly IRemotingNotificationMessageCollector _Coordinator;

        protected RemotingNotificationMessageCollector(IRemotingNotificationMessageCollector coordinator)
        {
            if (coordinator == null)
            {
                throw new ArgumentNullException("coordinator");
            }

            _Coordinator = coordinator;
        }

        #region IRemotingNotificationMessageCollector Members

        public IEnumerable<INotificationMessage> CollectRemotingNotifications(Guid remotingClientId)
        {
            // An empty Guid is refused here as well as in the coordinator, so a bad id fails
            // before any onward call.
            if (remotingClientId.Equals(Guid.Empty))
            {
                throw new ArgumentOutOfRangeException("remotingClientId");
            }

            return _Coordinator.CollectRemotingNotifications(remotingClientId);
        }

        #endregion

        #region Overrides of MarshalByRefObject

        /// <summary>
        /// Returning null gives the object an infinite remoting lease, so it is not reclaimed while
        /// clients still hold proxies to it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #endregion
    }
}
