/*
 * Builds a Google Directory Group from a connector entity by patching it field by field against an
 * original entity. PatchEntity starts from a new Group and passes each schema field to the
 * schema's CheckPatchValue. Each call gets a setter that copies the value onto the Group and a
 * clearing action that resets it. The per-field boolean results are combined into one changed
 * flag, which is returned with the Group. MapEntity reuses this path with an empty Entity as the
 * original. The schema given to the constructor is the only per-instance state, while the string
 * factory is shared by all instances.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Services;
using ZenmeDor;

#endregion

namespace Elmerio.Product.IdentityBroker
{
    public partial class GroupEntityMapper : IEntityPatchMapper<Tuple<Group, bool>>
    {
        #region Construtors

        #region Constructors

        public GroupEntityMapper(IEntitySchema schema)
        {
            // The schema is required because every field in PatchEntity goes through it, so a null
            // schema is rejected here rather than failing later at the first CheckPatchValue call.
            if (schema == null) throw new ArgumentNullException("schema");
            _Schema = schema;
        }

        #endregion Constructors

        /// <summary>
        /// Static constructor initialises the static properties of the class.
        /// </summary>
        static GroupEntityMapper()
        {
            // One factory is shared by every mapper instance; PatchEntity uses it to turn a
            // multi-valued string field into a plain list of strings for the Group's non-editable
            // aliases.
            StringFactory = new MultiValueStringFactory();
        }
        #endregion Constructors

        #region Fields

        /// <summary>
        /// Schema that checks and applies each field patch; it is set once in the constructor and
        /// cannot be null after it.
        /// </summary>
        private readonly IEntitySchema _Schema;

        private static readonly IPlugInFactory<IEnumerable<string>,MultiValue<StringValue>> StringFactory; 

        #endregion

        #region Properties

        /// <summary>
        /// Fixed at false for every instance, since nothing in this class sets it otherwise.
        /// </summary>
        public bool UpdateEntity
        {
            get { return false; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Uses a fresh Entity with no values as the original, so the patch logic in PatchEntity
        /// builds a Group from the connector entity alone. The flag in the returned tuple comes
        /// from that same patch pass.
        /// </summary>
        public Tuple<Group,bool> MapEntity(IConnectorEntity entity)
        {
            var emptyEntity = new Entity();

            return PatchEntity(emptyEntity, entity);
        }

        public Tuple<Group, bool> PatchEntity(IEntity originalEntity, IConnectorEntity changedEntity)
        {
            // Starts from a blank Group, so any field whose setter or clearing action
            // CheckPatchValue does not run keeps the Group's default.
            var user = new Group();

            // The non-short-circuit | makes every CheckPatchValue call run and fill its field,
            // even after an earlier call has returned true; with || the later fields would be
            // skipped. For example, if only Description reports a change, the flag is false | true
            // | false ... = true and all nine calls still run. The aliases field is the one case
            // whose clearing action sets an empty list instead of null.
            var changeMade = _Schema.CheckPatchValue<BooleanValue>(originalEntity, changedEntity,
                                                                   GoogleGroupFields.AdminCreatedField,
                                                                   value =>
                                                                   user.AdminCreated = value,
                                                                   () => user.AdminCreated = null
                                 ) |
                             _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity,
                                                                  GoogleGroupFields.DescriptionField,
                                                                  value =>
                                                                  user.Description = value,
                                                                  () => user.Description = null
                                 ) |
                             _Schema.CheckPatchValue<LongValue>(originalEntity, changedEntity,
                                                                GoogleGroupFields.DirectMembersCountField,
                                                                value =>
                                                                user.DirectMembersCount = value,
                                                                () => user.DirectMembersCount = null
                                 ) |
                             _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity,
                                                                  GoogleGroupFields.EmailField,
                                                                  value =>
                                                                  user.Email = value,
                                                                  () => user.Email = null
                                 ) |
                             _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity,
                                                                  GoogleSharedFields.EtagField,
                                                                  value =>
                                                                  user.ETag = value,
                                                                  () => user.ETag = null
                                 ) |
                             _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity,
                                                                  GoogleSharedFields.IdField,
                                                                  value =>
                                                                  user.Id = value,
                                                                  () => user.Id = null
                                 ) |
                             _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity,
                                                                  GoogleSharedFields.KindField,
                                                                  value =>
                                                                  user.Kind = value,
                                                                  () => user.Kind = null
                                 ) |
                             _Schema.CheckPatchValue<StringValue>(originalEntity, changedEntity,
                                                                  GoogleGroupFields.NameField,
                                                                  value =>
                                                                  user.Name = value,
                                                                  () => user.Name = null
                                 ) |
                             _Schema.CheckPatchValue<MultiValue<StringValue>>(originalEntity, changedEntity,
                                                                              GoogleGroupFields.NonEditableAliasesField,
                                                                              value =>
                                                                              user.NonEditableAliases =
                                                                              StringFactory.CreateComponent(value).
                                                                                  ToList(),
                                                                              () => user.NonEditableAliases = new List<string>());

            // Item2 is true when at least one CheckPatchValue call returned true; Item1 is the
            // Group with whatever values those calls applied.
            return new Tuple<Group, bool>(user, changeMade);
        }
        #endregion Methods
    }
}
