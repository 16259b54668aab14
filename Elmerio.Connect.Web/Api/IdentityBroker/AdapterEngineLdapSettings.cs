namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract AdapterEngineLdapSettings, as the web clients send and receive it.
    /// </summary>
    public class AdapterEngineLdapSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterEngineLdapSettings"/> class (deserialization).
        /// </summary>
        public AdapterEngineLdapSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterEngineLdapSettings"/> class.
        /// </summary>
        /// <param name="enforceSingleSchema">Whether every adapter must keep to a single schema.</param>
        public AdapterEngineLdapSettings(bool enforceSingleSchema)
        {
            EnforceSingleSchema = enforceSingleSchema;
        }

        /// <summary>Gets or sets a value indicating whether every adapter must keep to a single schema.</summary>
        public bool EnforceSingleSchema { get; set; }
    }
}
