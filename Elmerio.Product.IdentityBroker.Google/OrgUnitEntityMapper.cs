/*
 * Builds a Google directory OrgUnit from connector entity data, either from scratch or as a patch
 * against an existing entity. MapEntity delegates to PatchEntity with an empty Entity as the
 * baseline. PatchEntity passes seven fields through the schema's CheckPatchValue. For each field
 * it hands over one callback that copies the value onto a new OrgUnit and one that clears it to
 * null. The schema, not this class, decides which callback runs.
 */
using System;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public partial class OrgUnitEntityMapper : IEntityPatchMapper<OrgUnit>
    {
        /// <summary>
        /// The schema supplies the comparison PatchEntity relies on, and null is rejected here so
        /// later calls need no check.
        /// </summary>
        public OrgUnitEntityMapper(IEntitySchema schema)
        {
            if (schema == null) throw new ArgumentNullException("schema");

            _Schema = schema;
        }

        #region Implementation of IEntityInstanceMapper<out OrgUnit>

        public bool UpdateEntity
        {
            get { return false; }
        }

        public OrgUnit MapEntity(IConnectorEntity entity)
        {
            // An empty Entity stands in for the original, so the outcome rests on the changed
            // entity as the schema reads it against nothing.
            return PatchEntity(new Entity(), entity);
        }

        #endregion

        #region Implementation of IEntityPatchMapper<in IEntity,OrgUnit>

        public OrgUnit PatchEntity(IEntity originalEntity, IConnectorEntity changedEntity)
        {
            // A new OrgUnit is built per call, and any property whose callbacks never run keeps
            // its default of null.
            var orgUnit = new OrgUnit();

            _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity, GoogleSharedFields.KindField, value => orgUnit.Kind = (string) value, () => orgUnit.Kind = null);
            _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity, GoogleOrgUnitFields.NameField, value => orgUnit.Name = (string) value, () => orgUnit.Name = null);
            _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity, GoogleOrgUnitFields.DescriptionField, value => orgUnit.Description = (string) value, () => orgUnit.Description = null);
            _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity, GoogleOrgUnitFields.OrgUnitPathField, value => orgUnit.OrgUnitPath = (string) value, () => orgUnit.OrgUnitPath = null);
            _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity, GoogleOrgUnitFields.ParentOrgUnitPathField, value => orgUnit.ParentOrgUnitPath = (string) value, () => orgUnit.ParentOrgUnitPath = null);
            // BlockInheritance is a nullable bool, so clearing assigns null rather than false.
            _Schema.CheckPatchValue<BooleanValue>(originalEntity, changedEntity, GoogleOrgUnitFields.BlockInheritanceField, value => orgUnit.BlockInheritance = (bool) value, () => orgUnit.BlockInheritance = null);
            _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity, GoogleSharedFields.EtagField, value => orgUnit.ETag = (string) value, () => orgUnit.ETag = null);

            return orgUnit;
        }

        #endregion

        private readonly IEntitySchema _Schema;
    }
}
