/*
 * Turns a Google Directory user into a connector entity whose fields follow a given entity schema.
 * The constructor reads the schema once. From it, it sets three flags that say whether any keys
 * belong to the flattened external-id, email or primary-organization groups, and it builds the
 * email and organization adapters from what the schema holds. Transform first copies each user
 * property through SetValue, passing the schema, the field key, a presence test and a value
 * lambda. It then runs three flattening passes, and each pass does nothing when its flag is false.
 * The flags, the schema and the two schema-dependent adapters are readonly, so every Transform
 * call on an instance sees the same configuration.
 */
using Google.Apis.Admin.Directory.directory_v1.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Converts User objects into IConnectorEntity instances; one adapter is built per schema and
    /// can be reused for many users.
    /// </summary>
    public class UserEntityAdapter : IValueAdapter<IConnectorEntity, User>
    {
        #region Fields
        /// <summary>
        /// The schema passed to every SetValue call, and the source of the flags and adapter
        /// options computed in the constructor.
        /// </summary>
        private readonly IEntitySchema _Schema;
        #endregion

        #region Constructors
        public UserEntityAdapter(IEntitySchema schema)
        {
            // The schema is needed at once below to read its keys, so a null is rejected here
            // rather than failing later inside Transform.
            if(schema == null)
                throw new ArgumentNullException("schema");

            _Schema = schema;

            // The email adapter is told whether the schema contains the primary email field; the
            // answer is fixed for the lifetime of this instance.
            _EmailAdapter = new MultiValueTypedAdapter<UserEmail>(new UserEmailToXElementAdapter(_Schema.ContainsKey(GoogleUserFields.PrimaryEmailField)));

            // Group names match case-insensitively, so a key whose GroupName is
            // "flattenedexternalid" also sets this flag; scanning the keys once here spares each
            // Transform call a rescan.
            _AnyFlattenedExternalIdFields = _Schema.Keys.Any(key => string.Equals(key.GroupName, "FlattenedExternalId", StringComparison.InvariantCultureIgnoreCase));

            _AnyFlattenedEmailFields = _Schema.Keys.Any(key => string.Equals(key.GroupName, "FlattenedEmail", StringComparison.InvariantCultureIgnoreCase));

            _AnyFlattenedPrimaryOrganizationFields = _Schema.Keys.Any(key => string.Equals(key.GroupName, "FlattenedPrimaryOrganization", StringComparison.InvariantCultureIgnoreCase));

            // Unlike the static adapters, the organization adapter depends on a schema flag, so it
            // is created per instance and stored in an instance field.
            _OrganizationAdapter = new MultiValueTypedAdapter<UserOrganization>(new UserOrganizationToXElementAdapter(_AnyFlattenedPrimaryOrganizationFields));

        }
        #endregion

        #region IValueAdapter<IConnectorEntity,User> Members
        /// <summary>
        /// Transforms the specified <paramref name="sourceValue"/> to an instance of <see cref="IConnectorEntity"/>.
        /// </summary>
        /// <param name="sourceValue">The source value from which the return value will be
        /// derived.</param>
        /// <returns>An instance of <see cref="IConnectorEntity"/> derived from the
        /// specified <paramref name="sourceValue"/>.</returns>
        public IConnectorEntity Transform(User sourceValue)
        {
            // Each call returns a new entity, so entities produced for different users share no
            // state.
            IConnectorEntity entity = new ConnectorEntity();


            // Multi-valued properties pass an extra predicate that accepts the produced multi
            // value only when its Value is non-null and holds at least one item; the presence test
            // only checks that the source collection is non-null.
            entity.SetValue
                    (_Schema, GoogleUserFields.AddressesField, sourceValue.Addresses != null,
                        value => value.Value != null && value.Value.Any(),
                        () => AddressAdapter.Transform(sourceValue.Addresses));
            // Nullable booleans and timestamps are tested with HasValue, so the lambda's .Value
            // read is only paired with a source that has a value.
            entity.SetValue(_Schema, GoogleUserFields.AgreedToTermsField, sourceValue.AgreedToTerms.HasValue, () => (BooleanValue)sourceValue.AgreedToTerms.Value);
            entity.SetValue
                    (_Schema, GoogleUserFields.AliasesField, sourceValue.Aliases != null,
                        value => value.Value != null && value.Value.Any(),
                        () => MultiStringAdapter.Transform(sourceValue.Aliases));
            entity.SetValue(_Schema, GoogleUserFields.ChangePasswordAtNextLoginField, sourceValue.ChangePasswordAtNextLogin.HasValue, () => (BooleanValue)sourceValue.ChangePasswordAtNextLogin.Value);
            entity.SetValue(_Schema, GoogleUserFields.CreationTimeField, sourceValue.CreationTime.HasValue, () => (TimestampValue)sourceValue.CreationTime.Value);
            entity.SetValue(_Schema, GoogleUserFields.DeletionTimeField, sourceValue.DeletionTime.HasValue, () => (TimestampValue)sourceValue.DeletionTime.Value);
            // Reference-typed strings use a null test as their presence condition; an empty string
            // still counts as present.
            entity.SetValue(_Schema, GoogleUserFields.CustomerIdField, sourceValue.CustomerId != null, () => (StringValue)sourceValue.CustomerId);
            entity.SetValue
                    (_Schema, GoogleUserFields.EmailsField, sourceValue.Emails != null,
                        value => value.Value != null && value.Value.Any(),
                        () => _EmailAdapter.Transform(sourceValue.Emails));
            entity.SetValue(_Schema, GoogleSharedFields.EtagField, sourceValue.ETag != null, () => (StringValue)sourceValue.ETag);
            entity.SetValue
                    (_Schema, GoogleUserFields.ExternalIdsField, sourceValue.ExternalIds != null,
                        value => value.Value != null && value.Value.Any(),
                        () => ExternalIdAdapter.Transform(sourceValue.ExternalIds));
            entity.SetValue(_Schema, GoogleSharedFields.IdField, sourceValue.Id != null, () => (StringValue)sourceValue.Id);
            entity.SetValue
                    (_Schema, GoogleUserFields.ImsField, sourceValue.Ims != null,
                        value => value.Value != null && value.Value.Any(),
                        () => ImAdapter.Transform(sourceValue.Ims));
            entity.SetValue(_Schema, GoogleUserFields.IncludeInGlobalAddressListField, sourceValue.IncludeInGlobalAddressList.HasValue, () => (BooleanValue)sourceValue.IncludeInGlobalAddressList.Value);
            entity.SetValue(_Schema, GoogleUserFields.IpWhitelistedField, sourceValue.IpWhitelisted.HasValue, () => (BooleanValue)sourceValue.IpWhitelisted.Value);
            entity.SetValue(_Schema, GoogleUserFields.IsAdminField, sourceValue.IsAdmin.HasValue, () => (BooleanValue)sourceValue.IsAdmin.Value);
            entity.SetValue(_Schema, GoogleUserFields.IsDelegatedAdminField, sourceValue.IsDelegatedAdmin.HasValue, () => (BooleanValue)sourceValue.IsDelegatedAdmin.Value);
            entity.SetValue(_Schema, GoogleUserFields.IsMailboxSetupField, sourceValue.IsMailboxSetup.HasValue, () => (BooleanValue)sourceValue.IsMailboxSetup.Value);
            entity.SetValue(_Schema, GoogleSharedFields.KindField, sourceValue.Kind != null, () => (StringValue)sourceValue.Kind);
            entity.SetValue(_Schema, GoogleUserFields.LastLoginTimeField, sourceValue.LastLoginTime.HasValue, () => (TimestampValue)sourceValue.LastLoginTime.Value);
            // The presence test checks Name before FamilyName because the value lambda
            // dereferences Name; a user with no Name object leaves all three name fields out.
            entity.SetValue(
                _Schema, 
                GoogleUserFields.FamilyNameField, 
                sourceValue.Name != null && sourceValue.Name.FamilyName != null, 
                () => (StringValue)sourceValue.Name.FamilyName);
            entity.SetValue(
                _Schema, 
                GoogleUserFields.FullNameField, 
                sourceValue.Name != null && sourceValue.Name.FullName != null, 
                () => (StringValue)sourceValue.Name.FullName);
            entity.SetValue(
                _Schema, 
                GoogleUserFields.GivenNameField, 
                sourceValue.Name != null && sourceValue.Name.GivenName != null, 
                () => (StringValue)sourceValue.Name.GivenName);
            entity.SetValue
                    (_Schema, GoogleUserFields.NonEditableAliasesField, sourceValue.NonEditableAliases != null,
                        value => value.Value != null && value.Value.Any(),
                        () => MultiStringAdapter.Transform(sourceValue.NonEditableAliases));
            entity.SetValue(_Schema, GoogleUserFields.OrgUnitPathField, sourceValue.OrgUnitPath != null, () => (StringValue)sourceValue.OrgUnitPath);
            // Organizations go through the per-instance adapter, whose behaviour was chosen in the
            // constructor from the flattened primary-organization flag.
            entity.SetValue
                    (_Schema, GoogleUserFields.OrganizationsField, sourceValue.Organizations != null,
                        value => value.Value != null && value.Value.Any(),
                        () => _OrganizationAdapter.Transform(sourceValue.Organizations));
            entity.SetValue
                    (_Schema, GoogleUserFields.PhonesField, sourceValue.Phones != null,
                        value => value.Value != null && value.Value.Any(),
                        () => PhoneAdapter.Transform(sourceValue.Phones));
            entity.SetValue(_Schema, GoogleUserFields.PrimaryEmailField, sourceValue.PrimaryEmail != null, () => (StringValue)sourceValue.PrimaryEmail);
            entity.SetValue
                    (_Schema, GoogleUserFields.RelationsField, sourceValue.Relations != null,
                        value => value.Value != null && value.Value.Any(),
                        () => RelationAdapter.Transform(sourceValue.Relations));
            entity.SetValue(_Schema, GoogleUserFields.SuspendedField, sourceValue.Suspended.HasValue, () => (BooleanValue)sourceValue.Suspended.Value);
            entity.SetValue(_Schema, GoogleUserFields.SuspensionReasonField, sourceValue.SuspensionReason != null, () => (StringValue)sourceValue.SuspensionReason);
            entity.SetValue(_Schema, GoogleUserFields.ThumbnailPhotoUrlField, sourceValue.ThumbnailPhotoUrl != null, () => (StringValue)sourceValue.ThumbnailPhotoUrl);

            // The flattening passes run after all direct fields are set; each pass returns at once
            // when the schema has no key in its group.
            ProcessExternalIds(entity, sourceValue);
            ProcessEmails(entity, sourceValue);
            ProcessPrimaryOrganization(entity, sourceValue);

            return entity;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the fields of the user's primary organization into flat PrimaryOrganization*
        /// fields, each guarded by its own null test.
        /// </summary>
        private void ProcessPrimaryOrganization(IConnectorEntity entity, User sourceValue)
        {
            if(!_AnyFlattenedPrimaryOrganizationFields)
                return;

            // Picks the first organization whose Primary is true; a null Primary counts as not
            // primary. For example, with organizations [A: Primary null, B: false, C: true, D:
            // true] the result is C, and D is ignored.
            UserOrganization primaryOrganization =
                sourceValue.Organizations.ReturnNonNullCollection()
                            .FirstOrDefault(org => org.Primary.HasValue && org.Primary.Value);

            // With no primary organization, none of the flat organization fields are set.
            if(primaryOrganization == null)
                return;

            entity.SetValue
                    (_Schema, GoogleUserFields.PrimaryOrganizationNameField, primaryOrganization.Name != null,
                        () => (StringValue)primaryOrganization.Name);
            entity.SetValue
                    (_Schema, GoogleUserFields.PrimaryOrganizationTitleField,
                        primaryOrganization.Title != null, () => (StringValue)primaryOrganization.Title);
            entity.SetValue
                    (_Schema, GoogleUserFields.PrimaryOrganizationTypeField,
                        primaryOrganization.Type != null, () => (StringValue)primaryOrganization.Type);
            entity.SetValue
                    (_Schema, GoogleUserFields.PrimaryOrganizationCustomTypeField,
                        primaryOrganization.CustomType != null, () => (StringValue)primaryOrganization.CustomType);
            entity.SetValue
                    (_Schema, GoogleUserFields.PrimaryOrganizationDepartmentField,
                        primaryOrganization.Department != null, () => (StringValue)primaryOrganization.Department);
            entity.SetValue
                    (_Schema, GoogleUserFields.PrimaryOrganizationSymbolField,
                        primaryOrganization.Symbol != null, () => (StringValue)primaryOrganization.Symbol);
            entity.SetValue
                    (_Schema, GoogleUserFields.PrimaryOrganizationLocationField,
                        primaryOrganization.Location != null, () => (StringValue)primaryOrganization.Location);
            entity.SetValue
                    (_Schema, GoogleUserFields.PrimaryOrganizationDescriptionField,
                        primaryOrganization.Description != null, () => (StringValue)primaryOrganization.Description);
            entity.SetValue
                    (_Schema, GoogleUserFields.PrimaryOrganizationDomainField,
                        primaryOrganization.Domain != null, () => (StringValue)primaryOrganization.Domain);
            entity.SetValue
                    (_Schema, GoogleUserFields.PrimaryOrganizationCostCenterField,
                        primaryOrganization.CostCenter != null, () => (StringValue)primaryOrganization.CostCenter);
        }

        /// <summary>
        /// Adds one entity value per user email, keyed by its address type, so a schema can expose,
        /// for example, the "work" address as its own field.
        /// </summary>
        private void ProcessEmails(IConnectorEntity entity, User sourceValue)
        {
            if(!_AnyFlattenedEmailFields)
                return;

            foreach(UserEmail userEmail in sourceValue.Emails.ReturnNonNullCollection())
            {
                string addressType;

                // A type of "custom" in any letter case means the real label is in CustomType. For
                // example, Type "Custom" with CustomType "alt" gives "alt", while Type "work"
                // gives "work".
                if(string.Equals(userEmail.Type, "custom", StringComparison.InvariantCultureIgnoreCase))
                    addressType = userEmail.CustomType;
                else
                    addressType = userEmail.Type;

                // Emails with no usable type are skipped, because a key cannot be built from them.
                if(string.IsNullOrEmpty(addressType))
                    continue;

                // Two emails with the same resolved type produce equal-looking keys, so both
                // SetValue calls target the same field.
                UserEmailKey key = new UserEmailKey(addressType);

                // The presence test is always true here, so whether the field is written depends
                // only on SetValue's handling of the schema and key.
                entity.SetValue(_Schema, key, true, () => (StringValue)userEmail.Address);
            }
        }

        /// <summary>
        /// Flattens external ids into one field per id type, resolving "custom" through CustomType
        /// as in ProcessEmails, but without skipping null or empty types.
        /// </summary>
        private void ProcessExternalIds(IConnectorEntity entity, User sourceValue)
        {
            if(!_AnyFlattenedExternalIdFields)
                return;

            foreach(UserExternalId externalId in sourceValue.ExternalIds.ReturnNonNullCollection())
            {
                string externalIdType;

                if(string.Equals(externalId.Type, "custom", StringComparison.InvariantCultureIgnoreCase))
                    externalIdType = externalId.CustomType;
                else
                    externalIdType = externalId.Type;

                UserExternalIdKey key = new UserExternalIdKey(externalIdType);

                // The predicate requires the produced value's Value to be non-null and non-empty,
                // so an external id with an empty Value string fails it, even though the presence
                // argument is true.
                entity.SetValue(_Schema, key, true, value => value.Value != null && value.Value.Any(), () => (StringValue)externalId.Value);
            }
        }
        #endregion

        #region Static Fields

        /// <summary>
        /// These adapters take no per-schema options, so a single static instance of each is shared
        /// by every UserEntityAdapter.
        /// </summary>
        private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<string>> MultiStringAdapter = new MultiValueStringAdapter();
        private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<UserAddress>> AddressAdapter = new MultiValueTypedAdapter<UserAddress>(new UserAddressToXElementAdapter());
        private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<UserExternalId>> ExternalIdAdapter = new MultiValueTypedAdapter<UserExternalId>(new UserExternalIdToXElementAdapter());
        private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<UserIm>> ImAdapter = new MultiValueTypedAdapter<UserIm>(new UserImToXElementAdapter());
        /// <summary>
        /// Built in the constructor from the flattened primary-organization flag.
        /// </summary>
        private readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<UserOrganization>> _OrganizationAdapter;
        private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<UserPhone>> PhoneAdapter = new MultiValueTypedAdapter<UserPhone>(new UserPhoneToXElementAdapter());
        private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<UserRelation>> RelationAdapter = new MultiValueTypedAdapter<UserRelation>(new UserRelationToXElementAdapter());
        /// <summary>
        /// Built in the constructor from whether the schema contains the primary email field.
        /// </summary>
        private readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<UserEmail>> _EmailAdapter;

        /// <summary>
        /// Set once in the constructor from the schema's key group names; each gates one of the
        /// three flattening passes in Transform.
        /// </summary>
        private readonly bool _AnyFlattenedExternalIdFields;
        private readonly bool _AnyFlattenedEmailFields;
        private readonly bool _AnyFlattenedPrimaryOrganizationFields;
        #endregion
    }
}
