using System;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An LDAP failure with the result code to answer with.</summary>
    public class ElmerioLDAPException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ElmerioLDAPException(string message, RfcLDAPResultCode resultCode)
            : base(message)
        {
            ResultCode = resultCode;
        }

        /// <summary>The result code.</summary>
        public RfcLDAPResultCode ResultCode { get; private set; }
    }
}
