using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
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
