using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The Identity Broker adapters: each one serves its entities under a container of DC=IdentityBroker.
    /// </summary>
    public interface IAdapterEngine
    {
        /// <summary>The adapters and their data.</summary>
        IAdapterRepository AdapterRepository { get; }

        /// <summary>The configuration of an adapter.</summary>
        IAdapterConfiguration GetAdapterConfiguration(Guid adapterId);

        /// <summary>The value types of an adapter's schema fields.</summary>
        IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> GetAdapterSchemaTypes(Guid adapterId);
    }
}
