/*
 * Turns each failure reported for a key into a thrown exception instead of recording it, so a save
 * or delete run that reports through this object is cut off at its first failure unless the caller
 * catches the exception. Both SetFailed overloads build the same wrapper: a new Exception carrying
 * a resource message.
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
    public class ExceptionForwardingKeyResults : ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>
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
        /// The reported exception becomes the InnerException, so its details survive the rethrow;
        /// the failing key is not included in the thrown exception.
        /// </summary>
        public void SetFailed(MultiKeyValue<GroupedNameValueCollectionKey> key, Exception exception)
        {
            throw new Exception(GoogleCommunicatorResources.ExceptionForwardingMessage, exception);
        }

        /// <summary>
        /// The batch overload throws once for the whole set of keys, exactly as the single-key
        /// overload does.
        /// </summary>
        public void SetFailed(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> keys, Exception exception)
        {
            throw new Exception(GoogleCommunicatorResources.ExceptionForwardingMessage, exception);
        }

        #endregion
    }
}
