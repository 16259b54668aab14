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
    /// <summary>The user lacks the access a request needs, or gave wrong credentials.</summary>
    public class ElmerioSecurityException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ElmerioSecurityException(string message)
            : base(message)
        {
        }
    }
}
