namespace Elmerio.Connectors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;

    /// <summary>
    /// Makes older-generation connectors of one kind.
    /// </summary>
    public interface IMultiKeyedConnectorFactory
    {
        /// <summary>A connector.</summary>
        IMultiKeyedConnector CreateComponent(IMultiKeyedConnectorFactoryInformation factoryInformation);
    }
}
