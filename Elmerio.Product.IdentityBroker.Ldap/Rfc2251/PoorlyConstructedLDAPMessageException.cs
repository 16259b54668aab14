using System;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>
    /// Thrown when a client message cannot be decoded.
    /// </summary>
    public class PoorlyConstructedLDAPMessageException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public PoorlyConstructedLDAPMessageException(string message, RfcLDAPResultCode ldapResultCode)
            : base(message)
        {
            LdapResultCode = ldapResultCode;
        }

        /// <summary>Creates the exception with its cause.</summary>
        public PoorlyConstructedLDAPMessageException(string message, Exception innerException, RfcLDAPResultCode ldapResultCode)
            : base(message, innerException)
        {
            LdapResultCode = ldapResultCode;
        }

        /// <summary>The result code to answer with.</summary>
        public RfcLDAPResultCode LdapResultCode { get; private set; }
    }
}
