using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An LDAPResult.</summary>
    public interface IRfcResponse
    {
        /// <summary>The result code.</summary>
        IAsn1Enumerated GetResultCode();

        /// <summary>The matched DN.</summary>
        RfcLdapDN GetMatchedDN();

        /// <summary>The diagnostic message.</summary>
        RfcLdapString GetErrorMessage();
    }
}
