/*
 * Wraps a non-null sequence of adapter id and name pairs behind
 * IIdentityBrokerAgentGetAdaptersResponse.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    public class IdentityBrokerAgentGetAdaptersResponse : IIdentityBrokerAgentGetAdaptersResponse
    {
        private readonly IEnumerable<KeyValuePair<Guid, string>> _Adapters;

        public IdentityBrokerAgentGetAdaptersResponse(IEnumerable<KeyValuePair<Guid, string>> adapters)
        {
            if (adapters == null)
            {
                throw new ArgumentNullException("adapters");
            }

            // The reference is stored as given, so a lazy query from the factory is run again each
            // time Adapters is enumerated.
            _Adapters = adapters;
        }

        public IEnumerable<KeyValuePair<Guid, string>> Adapters
        {
            get { return _Adapters; }
        }
    }
}
