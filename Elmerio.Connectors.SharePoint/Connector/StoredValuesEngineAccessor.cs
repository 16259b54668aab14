namespace ZenmeDor.StoredValues
{
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The stored values engine as registered in the plug-ins.
    /// </summary>
    public class StoredValuesEngineAccessor : EngineAccessorBase<IStoredValuesEngine, StoredValuesEnginePlugInKey>, IStoredValuesEngine
    {
        /// <summary>Initializes a new instance of the <see cref="StoredValuesEngineAccessor"/> class.</summary>
        public StoredValuesEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns)
            : base(plugIns)
        {
        }

        /// <inheritdoc />
        public IStoredValuesContext CreateComponent()
        {
            return Engine.CreateComponent();
        }
    }
}
