namespace Elmerio.Connectors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;

    /// <summary>
    /// A group of connectors.
    /// </summary>
    public interface IConnectorGroup
    {
        /// <summary>Gets the group name.</summary>
        string Name { get; }
    }
}
