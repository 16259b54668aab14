/*
 * Records every failure a save reports, whether for one entity, a batch of entities, one key or
 * several keys. Each call adds exactly one exception to Failures. Which entity or key failed is
 * not kept, so a failed batch counts once. The example program turns the number of failures into
 * its exit code.
 */
namespace Elmerio.Connectors.SharePoint.Example
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;

    /// <summary>Collects what a save reports as failed.</summary>
    public sealed class HostResults : ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>
    {
        public HostResults() { Failures = new List<Exception>(); }
        public List<Exception> Failures { get; private set; }
        public void SetFailed(IConnectorEntity entity, Exception exception) { Failures.Add(exception); }
        public void SetFailed(IEnumerable<IConnectorEntity> entities, Exception exception) { Failures.Add(exception); }
        public void SetFailed(MultiKeyValue<GroupedNameValueCollectionKey> key, Exception exception) { Failures.Add(exception); }
        public void SetFailed(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> keys, Exception exception) { Failures.Add(exception); }
    }
}
