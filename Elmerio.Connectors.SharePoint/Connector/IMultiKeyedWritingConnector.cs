namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// A connector that writes entities.
    /// </summary>
    public interface IMultiKeyedWritingConnector : IMultiKeyedConnector
    {
    }
}
