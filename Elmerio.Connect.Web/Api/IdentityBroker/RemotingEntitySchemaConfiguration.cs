namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Identity Broker API data contract RemotingEntitySchemaConfiguration, as the web clients send and receive it.
    /// </summary>
    public class RemotingEntitySchemaConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemotingEntitySchemaConfiguration"/> class.
        /// </summary>
        public RemotingEntitySchemaConfiguration()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemotingEntitySchemaConfiguration"/> class holding a schema.
        /// </summary>
        public RemotingEntitySchemaConfiguration(IEntitySchemaConfiguration schema)
        {
            if (schema == null)
            {
                throw new ArgumentNullException("schema");
            }

            Configurations = schema.Configurations.ToDictionary(pair => pair.Key, pair => new EntitySchemaFieldDefinitionConfiguration(pair.Value.FieldName, pair.Value.Key, pair.Value.ReadOnly, pair.Value.Required, pair.Value.ValidatorFactoryName) { Id = pair.Key });
            KeyIds = new Dictionary<GroupedNameValueCollectionKey, Guid>(schema.KeyIds);
            ObjectClass = schema.ObjectClass;
            Errors = schema.Errors.ToList();
        }

        /// <summary>Gets or sets the fields by id.</summary>
        public Dictionary<Guid, EntitySchemaFieldDefinitionConfiguration> Configurations { get; set; }

        /// <summary>Gets or sets the ids of the fields by name.</summary>
        public Dictionary<GroupedNameValueCollectionKey, Guid> KeyIds { get; set; }

        /// <summary>Gets or sets the LDAP object class.</summary>
        public string ObjectClass { get; set; }

        /// <summary>Gets or sets the errors of the schema.</summary>
        public List<string> Errors { get; set; }
    }
}
