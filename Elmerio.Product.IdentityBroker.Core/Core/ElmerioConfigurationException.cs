using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The configuration cannot be read.</summary>
    public class ElmerioConfigurationException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ElmerioConfigurationException(string message)
            : base(message)
        {
        }
    }
}
