namespace Elmerio.Connectors.SharePoint.Example
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using Elmerio.IdentityBroker;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.IO;
    using ZenmeDor.StoredValues;
    using ZenmeDor.Value;
    using ValueType = ZenmeDor.ValueType;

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
