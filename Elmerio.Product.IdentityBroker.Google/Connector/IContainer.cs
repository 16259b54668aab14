namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A container of adapter entities.
    /// </summary>
    public interface IContainer
    {
    }
}
