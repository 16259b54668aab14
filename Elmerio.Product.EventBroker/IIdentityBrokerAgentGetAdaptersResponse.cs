/*
 * Exposes adapter id and name pairs; ResponseName takes its name from
 * IIdentityBrokerAgentGetAdaptersRequest's RequestName.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    [ResponseName(typeof (IIdentityBrokerAgentGetAdaptersRequest))]
    public interface IIdentityBrokerAgentGetAdaptersResponse
    {
        IEnumerable<KeyValuePair<Guid, string>> Adapters { get; }
    }
}
