namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The branding of the Connect (Plus) product.
    /// </summary>
    public interface IPlusBranding
    {
    }
}
