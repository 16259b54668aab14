/*
 * Does for entities what the keyed variant does for keys: any failure reported through SetFailed
 * is thrown at once as a new Exception with a resource message, and the reported exception kept as
 * its inner exception. A caller that reports failures here therefore stops at the first one unless
 * it catches the throw.
 */
using ZenmeDor;
using System;
using System.Collections.Generic;
using System.Net;
using ZenmeDor.Collections;
using ZenmeDor.Communicator;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Used to forward exceptions raised against a target system to the next process in the chain
    /// </summary>
    public class ExceptionForwardingResults : ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>
    {
        #region ICommunicatorResults<NameValueCollection> Members

        public void AddSuccessAction(Action<int> action)
        {

        }

        public void AddFailureAction(Action<int> action)
        {

        }

        public IProgress<int> SuccessfulProgress { get; private set; }

        public IProgress<int> FailureProgress { get; private set; }

        #endregion

        #region ICommunicatorResults<NameValueCollection,WebException> Members

        /// <summary>
        /// Neither the entity nor its key appears in the thrown exception, only the resource
        /// message and the original exception.
        /// </summary>
        public void SetFailed(IConnectorEntity entity, Exception exception)
        {
            throw new Exception(GoogleCommunicatorResources.ExceptionForwardingMessage, exception);
        }

        /// <summary>
        /// One exception is thrown for the whole batch.
        /// </summary>
        public void SetFailed(IEnumerable<IConnectorEntity> entities, Exception exception)
        {
            throw new Exception(GoogleCommunicatorResources.ExceptionForwardingMessage, exception);
        }

        #endregion
    }
}
