namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract NameDisplayNamePair, as the web clients send and receive it.
    /// </summary>
    public class NameDisplayNamePair
    {
        /// <summary>Gets or sets the name (the factory or field name).</summary>
        public string Key { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string Value { get; set; }
    }
}
