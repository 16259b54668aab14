using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The change log engine as registered in the plug-ins.</summary>
    public class ChangeLogEngineAccessor : EngineAccessorBase<IChangeLogEngine, ChangeLogEnginePlugInKey>, IChangeLogEngine
    {
        /// <summary>Creates the accessor.</summary>
        public ChangeLogEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns) : base(plugIns) { }

        /// <inheritdoc />
        public IChangeLogContext CreateComponent(ChangeLogContextFactoryInformation factoryInformation)
        {
            return Engine.CreateComponent(factoryInformation);
        }
    }
}
