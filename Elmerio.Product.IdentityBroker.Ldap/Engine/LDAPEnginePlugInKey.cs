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
    /// <summary>The key of the LDAP engine plug-in.</summary>
    public class LDAPEnginePlugInKey : ElmerioEnginePlugInKeyBase<LDAPEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "LDAPEngine"; }
        }
    }
}
