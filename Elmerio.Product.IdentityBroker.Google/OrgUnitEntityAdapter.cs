using System;
using ZenmeDor;
using Elmerio.IdentityBroker;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Converts an organisational unit from the directory into a connector entity, setting only the
    /// fields that have values.
    /// </summary>
    public class OrgUnitEntityAdapter : IValueAdapter<IConnectorEntity, Google.Apis.Admin.Directory.directory_v1.Data.OrgUnit>
    {
        #region Fields

        /// <summary>
        /// The schema used by the adapter.
        /// </summary>
        private readonly IEntitySchema _Schema;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialises a new instance of the <see cref="OrgUnitEntityAdapter"/> class with the specified schema to construct entities.
        /// </summary>
        /// <param name="schema">The schema used to unwrap and wrap values from connector entity values.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="schema"/> is a null reference.
        /// </exception>
        public OrgUnitEntityAdapter(IEntitySchema schema)
        {
            if (schema == null)
                throw new ArgumentNullException("schema");

            _Schema = schema;
        }
        #endregion

        #region Methods

        public IConnectorEntity Transform(Google.Apis.Admin.Directory.directory_v1.Data.OrgUnit sourceValue)
        {
            IConnectorEntity connectorEntity = new ConnectorEntity();
            // The second argument decides whether the field is set. The value lambda runs only
            // when it is true, so null properties are skipped and never dereferenced.
            connectorEntity.SetValue(_Schema, GoogleSharedFields.KindField, sourceValue.Kind != null, () => (StringValue)sourceValue.Kind);
            connectorEntity.SetValue(_Schema, GoogleOrgUnitFields.NameField, sourceValue.Name != null, () => (StringValue)sourceValue.Name);
            connectorEntity.SetValue(_Schema, GoogleOrgUnitFields.DescriptionField, sourceValue.Description != null, () => (StringValue)sourceValue.Description);
            connectorEntity.SetValue(_Schema, GoogleOrgUnitFields.OrgUnitPathField, sourceValue.OrgUnitPath != null, () => (StringValue)sourceValue.OrgUnitPath);
            connectorEntity.SetValue(_Schema, GoogleOrgUnitFields.ParentOrgUnitPathField, sourceValue.ParentOrgUnitPath != null, () => (StringValue)sourceValue.ParentOrgUnitPath);
            // BlockInheritance is nullable, so .Value is read only after HasValue has already been
            // checked.
            connectorEntity.SetValue(_Schema, GoogleOrgUnitFields.BlockInheritanceField, sourceValue.BlockInheritance.HasValue, () => (BooleanValue)sourceValue.BlockInheritance.Value);
            connectorEntity.SetValue(_Schema, GoogleSharedFields.EtagField, sourceValue.ETag != null, () => (StringValue)sourceValue.ETag);
            return connectorEntity;
        }
        #endregion
    }
}
