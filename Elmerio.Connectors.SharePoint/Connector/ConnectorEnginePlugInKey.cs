namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// The key of the connector engine plug-in.
    /// </summary>
    public class ConnectorEnginePlugInKey : ElmerioEnginePlugInKeyBase<ConnectorEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "ConnectorEngine"; }
        }
    }
}
