using System;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>Base of decoded requests.</summary>
    public abstract class RfcRequestBase : IRfcRequest
    {
        /// <summary>Creates the request.</summary>
        protected RfcRequestBase(LogicalRequestType requestType, string dn)
        {
            RequestType = requestType;
            RequestDNString = dn ?? string.Empty;
            RequestDN = TryParse(RequestDNString);
        }

        /// <inheritdoc />
        public LogicalRequestType RequestType { get; protected set; }

        /// <inheritdoc />
        public DistinguishedName RequestDN { get; private set; }

        /// <summary>The DN as sent.</summary>
        public string RequestDNString { get; private set; }

        /// <summary>Parses a DN; null when it is empty or does not parse.</summary>
        public static DistinguishedName TryParse(string dn)
        {
            if (string.IsNullOrWhiteSpace(dn)) return null;
            try
            {
                return (DistinguishedName)dn;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
