namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract RemotingPlugInEntityDisplayInformation, as the web clients send and receive it.
    /// </summary>
    public class RemotingPlugInEntityDisplayInformation
    {
        /// <summary>Gets or sets the values of the entity as shown, by field.</summary>
        public Dictionary<AdapterEntityValueCollectionKey, string> EntityDisplayValues { get; set; }

        /// <summary>Gets or sets the distinguished name of the entity.</summary>
        public string EntityDn { get; set; }

        /// <summary>Gets or sets when the entity was created.</summary>
        public DateTime? EntityCreatedTime { get; set; }

        /// <summary>Gets or sets when the entity was last modified.</summary>
        public DateTime? EntityModifiedTime { get; set; }

        /// <summary>Gets or sets the schema of the entity's partition.</summary>
        public RemotingEntitySchemaConfiguration EntitySchema { get; set; }
    }
}
