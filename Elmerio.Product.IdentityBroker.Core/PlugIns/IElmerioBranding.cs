using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The branding of the product.</summary>
    public interface IElmerioBranding
    {
        /// <summary>The full company name.</summary>
        string FullCompanyName { get; }

        /// <summary>The company and product name.</summary>
        string CompanyAndProductName { get; }
    }
}
