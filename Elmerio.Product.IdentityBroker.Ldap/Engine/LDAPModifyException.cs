using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A modify that cannot be applied.</summary>
    public class LDAPModifyException : ElmerioLDAPException
    {
        /// <summary>Creates the exception.</summary>
        public LDAPModifyException(string message, RfcLDAPResultCode resultCode)
            : base(message, resultCode)
        {
        }
    }
}
