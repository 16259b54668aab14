using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A modify DN that cannot be applied.</summary>
    public class LDAPModifyDNException : ElmerioLDAPException
    {
        /// <summary>Creates the exception.</summary>
        public LDAPModifyDNException(string message, RfcLDAPResultCode resultCode)
            : base(message, resultCode)
        {
        }
    }
}
