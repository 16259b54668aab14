/*
 * Converts a Google Directory group into a connector entity, copying only the fields the schema
 * defines. Transform builds a new ConnectorEntity and calls the SetValue extension once per field.
 * Each value is wrapped only when the schema has the key and the source property is present. The
 * schema comes from the constructor, and one multi-string adapter is shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.IdentityBroker.Entity;
using Elmerio.IdentityBroker.Entity.Interfaces;
using Elmerio.IdentityBroker.Entity.Schema.Interfaces;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Converts a Google Group object to an entity
    /// </summary>
    public partial class GroupEntityAdapter : IValueAdapter<IConnectorEntity, Google.Apis.Admin.Directory.directory_v1.Data.Group>
    {
        #region Fields

        /// <summary>
        /// Decides which group fields Transform writes; a field missing from the schema is skipped
        /// even when the group has a value.
        /// </summary>
        private readonly IEntitySchema _Schema;

        #endregion

        #region Adapter

        /// <summary>
        /// Built once in the static constructor and reused for both alias lists.
        /// </summary>
        private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<string>> MultiStringAdapter;

        #endregion

        #region Constructor

        /// <summary>
        /// Takes the entity schema used to build entities
        /// </summary>
        /// <param name="schema"></param>
        public GroupEntityAdapter(IEntitySchema schema)
        {
            if (schema == null) throw new ArgumentNullException("schema"); 
            _Schema = schema;
        }

        static GroupEntityAdapter()
        {
            MultiStringAdapter = new MultiValueStringAdapter();
        }

        #endregion

        #region Transform

        /// <summary>
        /// Convert a Google object to an entity
        /// </summary>
        /// <param name="sourceValue">The object to transform</param>
        public IConnectorEntity Transform(Google.Apis.Admin.Directory.directory_v1.Data.Group sourceValue)
        {
            var entity = new ConnectorEntity();

            // The getter lambda runs only after the schema check and HasValue both pass, so .Value
            // is read only when a value exists.
            entity.SetValue(_Schema, GoogleGroupFields.AdminCreatedField, sourceValue.AdminCreated.HasValue, () => (BooleanValue)sourceValue.AdminCreated.Value);
            // Aliases set to an empty list pass the non-null check, but the filter rejects the
            // converted value, so the field stays unset.
            entity.SetValue(_Schema, GoogleGroupFields.AliasesField, sourceValue.Aliases != null, value => value.Value != null && value.Value.Any(), () => MultiStringAdapter.Transform(sourceValue.Aliases));
            entity.SetValue(_Schema, GoogleGroupFields.DescriptionField, sourceValue.Description != null, () => (StringValue)sourceValue.Description);
            entity.SetValue(_Schema, GoogleGroupFields.DirectMembersCountField, sourceValue.DirectMembersCount.HasValue, () => (LongValue)sourceValue.DirectMembersCount.Value);
            entity.SetValue(_Schema, GoogleGroupFields.EmailField, sourceValue.Email != null, () => (StringValue)sourceValue.Email);
            entity.SetValue(_Schema, GoogleSharedFields.EtagField, sourceValue.ETag != null, () => (StringValue)sourceValue.ETag);
            entity.SetValue(_Schema, GoogleSharedFields.IdField, sourceValue.Id != null, () => (StringValue)sourceValue.Id);
            entity.SetValue(_Schema, GoogleSharedFields.KindField, sourceValue.Kind != null, () => (StringValue)sourceValue.Kind);
            entity.SetValue(_Schema, GoogleGroupFields.NameField, sourceValue.Name != null, () => (StringValue)sourceValue.Name);
            entity.SetValue(_Schema, GoogleGroupFields.NonEditableAliasesField, sourceValue.NonEditableAliases != null, value => value.Value != null && value.Value.Any(), () => MultiStringAdapter.Transform(sourceValue.NonEditableAliases));

            // Fields that fail their checks are absent from the entity rather than stored as empty
            // values.
            return entity;
        }        
        #endregion
    }
}
