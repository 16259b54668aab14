namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract SchemaProviderDescription, as the web clients send and receive it.
    /// </summary>
    public class SchemaProviderDescription
    {
        /// <summary>Gets or sets the name the provider is applied by.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the name the pages show.</summary>
        public string DisplayName { get; set; }
    }
}
