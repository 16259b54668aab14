namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Names used in connector configuration.
    /// </summary>
    public struct ConnectorConfigurationConstants
    {
        /// <summary>The connector's extended configuration element.</summary>
        public static readonly XName ExtendedConfigurationElementName = "extended";
    }
}
