/*
 * Receives keyed save results: callbacks can be chained onto success and failure progress, and any
 * reported failure becomes an exception. Each Add call wraps the current progress in a
 * ProgressDecorator with the new action, so repeated calls build a chain; the first call wraps
 * null, since both properties start unset.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
    public class ResultsForwarder : ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>
    {
        public void AddSuccessAction(Action<int> action)
        {
            SuccessfulProgress = new ProgressDecorator<int>(SuccessfulProgress, action);
        }

        public void AddFailureAction(Action<int> action)
        {
            FailureProgress = new ProgressDecorator<int>(FailureProgress, action);
        }

        public IProgress<int> SuccessfulProgress { get; private set; }

        public IProgress<int> FailureProgress { get; private set; }

        /// <summary>
        /// Both overloads throw rather than record the failure, keeping the given exception as the
        /// inner exception under a resource message, so the failure reaches whoever called
        /// SetFailed.
        /// </summary>
        public void SetFailed(MultiKeyValue<GroupedNameValueCollectionKey> key, Exception exception)
        {
            throw new Exception(SharePointResources.ErrorMessage, exception);
        }

        public void SetFailed(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> keys, Exception exception)
        {
            throw new Exception(SharePointResources.ErrorMessage, exception);
        }
    }
}
