using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Sends a plug-in's changed configuration.</summary>
    public interface IConfigurationChangedExecutor
    {
        /// <summary>Sends the document.</summary>
        void Send(XDocument configuration);
    }
}
