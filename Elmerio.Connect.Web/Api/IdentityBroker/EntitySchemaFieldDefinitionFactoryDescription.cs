namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract EntitySchemaFieldDefinitionFactoryDescription, as the web clients send and receive it.
    /// </summary>
    public class EntitySchemaFieldDefinitionFactoryDescription
    {
        /// <summary>Gets or sets the factory name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets what kind of field the factory makes.</summary>
        public EntitySchemaFieldDefinitionFactoryDescriptionTypes Type { get; set; }
    }

    /// <summary>
    /// What kind of field a schema field factory makes.
    /// </summary>
    [Flags]
    public enum EntitySchemaFieldDefinitionFactoryDescriptionTypes
    {
        /// <summary>A single-valued field.</summary>
        None = 0,

        /// <summary>The field holds several values.</summary>
        MultiFlag = 1
    }
}
