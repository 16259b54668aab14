using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The version of the service, taken from the Identity Broker core assembly.</summary>
    public class ServiceVersion : IPlugInVersion
    {
        /// <inheritdoc />
        public Version Version
        {
            get { return typeof(ServiceVersion).Assembly.GetName().Version; }
        }
    }
}
