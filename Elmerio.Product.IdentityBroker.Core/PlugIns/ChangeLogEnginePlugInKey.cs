using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of the change log engine.</summary>
    public class ChangeLogEnginePlugInKey : ElmerioEnginePlugInKeyBase<ChangeLogEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "ChangeLogEngine"; }
        }
    }
}
