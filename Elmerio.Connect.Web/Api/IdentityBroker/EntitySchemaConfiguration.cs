namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A schema read from the API (<see cref="RemotingEntitySchemaConfiguration"/>).
    /// </summary>
    public class EntitySchemaConfiguration : IEntitySchemaConfiguration
    {
        /// <summary>
        /// Gets a schema with no fields.
        /// </summary>
        public static EntitySchemaConfiguration Empty()
        {
            return new EntitySchemaConfiguration();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySchemaConfiguration"/> class with no fields.
        /// </summary>
        public EntitySchemaConfiguration()
            : this(null, new Dictionary<GroupedNameValueCollectionKey, Guid>(), new KeyValuePair<Guid, IEntitySchemaFieldDefinitionConfiguration>[0], null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySchemaConfiguration"/> class.
        /// </summary>
        public EntitySchemaConfiguration(string objectClass, IDictionary<GroupedNameValueCollectionKey, Guid> keyIds,
            IEnumerable<KeyValuePair<Guid, IEntitySchemaFieldDefinitionConfiguration>> configurations, IEnumerable<string> errors)
        {
            if (keyIds == null)
            {
                throw new ArgumentNullException("keyIds");
            }

            if (configurations == null)
            {
                throw new ArgumentNullException("configurations");
            }

            ObjectClass = objectClass;
            KeyIds = new Dictionary<GroupedNameValueCollectionKey, Guid>(keyIds);
            Configurations = configurations.ToDictionary(pair => pair.Key, pair => pair.Value);
            Errors = errors == null ? new string[0] : errors.ToArray();
        }

        /// <inheritdoc/>
        public string ObjectClass { get; private set; }

        /// <inheritdoc/>
        public IDictionary<GroupedNameValueCollectionKey, Guid> KeyIds { get; private set; }

        /// <inheritdoc/>
        public IDictionary<Guid, IEntitySchemaFieldDefinitionConfiguration> Configurations { get; private set; }

        /// <inheritdoc/>
        public IEnumerable<string> Errors { get; set; }

        /// <inheritdoc/>
        public IEnumerable<IEntitySchemaFieldDefinitionConfiguration> KeyFields
        {
            get { return Configurations.Values.Where(definition => definition.Key).ToArray(); }
        }

        /// <inheritdoc/>
        public IEnumerable<GroupedNameValueCollectionKey> GroupedKeys
        {
            get { return Configurations.Values.Select(definition => definition.FieldName).ToArray(); }
        }

        /// <summary>
        /// Gets the definition of a field by its id.
        /// </summary>
        public IEntitySchemaFieldDefinitionConfiguration this[Guid id]
        {
            get { return Configurations[id]; }
        }

        /// <summary>
        /// Gets the definition of a field by its name.
        /// </summary>
        public bool TryGetValue(string fieldName, out IEntitySchemaFieldDefinitionConfiguration configuration)
        {
            configuration = Configurations.Values.FirstOrDefault(definition => definition.FieldName != null && definition.FieldName.ToString() == fieldName);
            return configuration != null;
        }
    }
}
