using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.IdentityBroker.Adapters;

namespace Elmerio.IdentityBroker
{
    /// <summary>The branding from the configuration.</summary>
    public class IdentityBrokerBranding : IIdentityBrokerBranding
    {
        /// <summary>Creates the branding.</summary>
        public IdentityBrokerBranding(string fullCompanyName, string companyAndProductName)
        {
            FullCompanyName = fullCompanyName ?? string.Empty;
            CompanyAndProductName = companyAndProductName ?? string.Empty;
        }

        /// <inheritdoc />
        public string FullCompanyName { get; private set; }

        /// <inheritdoc />
        public string CompanyAndProductName { get; private set; }
    }
}
