/*
 * Exposes the adapter engine by forwarding each IAdapterEngine member to Engine, which the
 * EngineAccessorBase base supplies from the plug-in dictionary passed to the constructor. Because
 * every call goes through Engine, an accessor can be created before that engine is used.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The adapter engine as registered in the plug-ins.</summary>
    public class AdapterEngineAccessor : EngineAccessorBase<IAdapterEngine, AdapterEnginePlugInKey>, IAdapterEngine
    {
        /// <summary>Creates the accessor.</summary>
        public AdapterEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns) : base(plugIns) { }

        /// <inheritdoc />
        public IAdapterRepository AdapterRepository
        {
            get { return Engine.AdapterRepository; }
        }

        /// <inheritdoc />
        public IAdapterConfiguration GetAdapterConfiguration(Guid adapterId)
        {
            return Engine.GetAdapterConfiguration(adapterId);
        }

        /// <inheritdoc />
        public IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> GetAdapterSchemaTypes(Guid adapterId)
        {
            return Engine.GetAdapterSchemaTypes(adapterId);
        }
    }
}
