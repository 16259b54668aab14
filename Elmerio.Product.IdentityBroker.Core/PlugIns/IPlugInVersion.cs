using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The version of a plug-in.</summary>
    public interface IPlugInVersion
    {
        /// <summary>The version.</summary>
        Version Version { get; }
    }
}
