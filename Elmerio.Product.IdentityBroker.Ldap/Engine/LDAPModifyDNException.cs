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
