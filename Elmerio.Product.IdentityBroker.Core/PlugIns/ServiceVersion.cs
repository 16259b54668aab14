using System;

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
