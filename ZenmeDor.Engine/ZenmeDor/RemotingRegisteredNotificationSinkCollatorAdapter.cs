/*
 * Abstract remotable wrapper that passes RetrieveMessages straight to a local collator, letting
 * another process read that collator's messages through a proxy. It keeps the default remoting
 * lease.
 */
namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    public abstract class RemotingRegisteredNotificationSinkCollatorAdapter : MarshalByRefObject, IRegisteredNotificationSinkCollator
    {
        private readonly IRegisteredNotificationSinkCollator _Collator;

        protected RemotingRegisteredNotificationSinkCollatorAdapter(IRegisteredNotificationSinkCollator collator)
        {
            if (collator == null)
            {
                throw new ArgumentNullException("collator");
            }

            _Collator = collator;
        }

        #region IRegisteredNotificationSinkCollator Members

        public IEnumerable<INotificationMessage> RetrieveMessages()
        {
            return _Collator.RetrieveMessages();
        }

        #endregion
    }
}
