using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The branding of the Identity Broker.</summary>
    public interface IIdentityBrokerBranding : IElmerioBranding
    {
    }
}
