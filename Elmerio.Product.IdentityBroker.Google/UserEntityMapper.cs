/*
 * Copies the fields of a connector entity onto a Google Directory User object. The mapping follows
 * the entity schema given to the constructor. MapEntity first sets each top-level property through
 * the schema's CheckSetValue helper, passing a setter and a fallback action for each field. It
 * then runs four post-passes in a fixed order: external ids, primary email, flattened emails and
 * the primary organization. The post-passes rewrite the Emails, ExternalIds and Organizations
 * lists that the first stage has just filled. Flags computed once in the constructor let a
 * post-pass return early when the schema has no fields in its group.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;

    using Google.Apis.Admin.Directory.directory_v1.Data;

    using ZenmeDor;
    using ZenmeDor.Collections;
    using Elmerio.IdentityBroker.Entity.Schema.Interfaces;

    public partial class UserEntityMapper : IEntityMapper<User>
    {
        /// <summary>
        /// Schema that decides which fields are mapped; it is read on every MapEntity call and
        /// scanned again by ProcessExternalIds and ProcessPrimaryOrganization.
        /// </summary>
        private readonly IEntitySchema _Schema;

        /// <summary>
        /// True when at least one schema key has the group name FlattenedExternalId, compared
        /// case-insensitively; it is fixed at construction and lets ProcessExternalIds skip all of
        /// its work otherwise.
        /// </summary>
        private readonly bool _AnyFlattenedExternalIdFields;

        private readonly bool _AnyFlattenedEmailFields;

        private readonly bool _AnyFlattenedPrimaryOrganizationFields;

        /// <summary>
        /// Built per instance rather than statically because its element factory is given a flag
        /// that depends on this instance's schema; _OrganizationFactory below is built the same
        /// way.
        /// </summary>
        private readonly IPlugInFactory<IEnumerable<UserEmail>, MultiValue<StringValue>> _EmailFactory;

        private readonly IPlugInFactory<IEnumerable<UserOrganization>, MultiValue<StringValue>> _OrganizationFactory;

        /// <summary>
        /// These static factories do not depend on the schema, so every mapper instance shares
        /// them. Each one turns a multi-valued string field into typed Google objects.
        /// </summary>
        private static readonly IPlugInFactory<IEnumerable<UserAddress>, MultiValue<StringValue>> AddressFactory;

        private static readonly IPlugInFactory<IEnumerable<UserExternalId>, MultiValue<StringValue>> ExternalIdFactory;

        private static readonly IPlugInFactory<IEnumerable<UserIm>, MultiValue<StringValue>> ImFactory;

        private static readonly IPlugInFactory<IEnumerable<UserPhone>, MultiValue<StringValue>> PhoneFactory;

        private static readonly IPlugInFactory<IEnumerable<UserRelation>, MultiValue<StringValue>> RelationFactory;

        private static readonly IPlugInFactory<IEnumerable<string>, MultiValue<StringValue>> StringFactory;

        /// <summary>
        /// One-element template lists, each holding a single entry whose main text property is an
        /// empty string. They are used as fallback values when a collection field is reset.
        /// </summary>
        private static readonly IList<UserPhone> EmptyPhones;

        private static readonly IList<UserEmail> EmptyEmails;

        private static readonly IList<UserExternalId> EmptyExternalIds;

        private static readonly IList<UserAddress> EmptyAddresses;

        /// <summary>
        /// Builds the shared factories and fallback lists once per type. EmptyOrganizations is
        /// declared further down but is still assigned here.
        /// </summary>
        static UserEntityMapper()
        {
            StringFactory = new MultiValueStringFactory();
            AddressFactory = new MultiValueTypedFactory<UserAddress>(new UserAddressFromXElementFactory());
            ExternalIdFactory = new MultiValueTypedFactory<UserExternalId>(new UserExternalIdFromXElementFactory());
            ImFactory = new MultiValueTypedFactory<UserIm>(new UserImFromXElementFactory());
            PhoneFactory = new MultiValueTypedFactory<UserPhone>(new UserPhoneFromXElementFactory());
            RelationFactory = new MultiValueTypedFactory<UserRelation>(new UserRelationFromXElementFactory());
            // The fallback list holds one placeholder entry with an empty Value rather than being
            // an empty list; the other templates below follow the same pattern.
            EmptyPhones = new List<UserPhone>(
                new[]
                    {
                        new UserPhone()
                            {
                                Value = string.Empty
                            }
                    });
            EmptyEmails = new List<UserEmail>(
                new[]
                    {
                        new UserEmail()
                            {
                                Address = string.Empty
                            }
                    });
            EmptyExternalIds = new List<UserExternalId>(
                new[]
                    {
                        new UserExternalId()
                            {
                                Value = string.Empty
                            }
                    });
            EmptyAddresses = new List<UserAddress>(
                new[]
                    {
                        new UserAddress()
                            {
                                StreetAddress = string.Empty
                            }
                    });
            EmptyOrganizations = new List<UserOrganization>(
                new[]
                    {
                        new UserOrganization()
                            {
                                Name = string.Empty
                            }
                    });
        }

        private static readonly IList<UserOrganization> EmptyOrganizations;

        /// <summary>
        /// Rejects a null schema, then computes the three group flags by scanning the schema keys
        /// once. Later calls reuse the flags, so changes made to the schema afterwards are not
        /// reflected in them.
        /// </summary>
        public UserEntityMapper(IEntitySchema schema)
        {
            if (schema == null)
            {
                throw new ArgumentNullException("schema");
            }

            _Schema = schema;

            // Group names are compared with InvariantCultureIgnoreCase, so a key grouped as
            // "flattenedexternalid" counts the same as "FlattenedExternalId".
            _AnyFlattenedExternalIdFields = schema.Keys.Any(
                key => string.Equals(key.GroupName, "FlattenedExternalId", StringComparison.InvariantCultureIgnoreCase));

            _AnyFlattenedEmailFields = schema.Keys.Any(
                key => string.Equals(key.GroupName, "FlattenedEmail", StringComparison.InvariantCultureIgnoreCase));

            _AnyFlattenedPrimaryOrganizationFields = schema.Keys.Any(
                key => string.Equals(key.GroupName, "FlattenedPrimaryOrganization", StringComparison.InvariantCultureIgnoreCase));

            // The email element factory is told whether the schema contains the primary email
            // field. The organization factory is told whether any flattened primary-organization
            // fields exist.
            _EmailFactory = new MultiValueTypedFactory<UserEmail>(new UserEmailFromXElementFactory(schema.ContainsKey(GoogleUserFields.PrimaryEmailField)));
            _OrganizationFactory = new MultiValueTypedFactory<UserOrganization>(new UserOrganizationFromXElementFactory(_AnyFlattenedPrimaryOrganizationFields));
        }

        /// <summary>
        /// Convenience overload: it maps onto a freshly created User and returns it, so nothing
        /// that was not mapped carries over from an existing object.
        /// </summary>
        public User MapEntity(IConnectorEntity entity)
        {
            var user = new User();
            MapEntity(user, entity);
            return user;
        }

        /// <summary>
        /// Fills an existing User in place. Each CheckSetValue call receives a setter for the
        /// converted value and a fallback that resets the property. The custom passes at the end
        /// must run after every list property has been assigned, because they edit those lists.
        /// </summary>
        public void MapEntity(User originalEntity, IConnectorEntity entity)
        {
            if (originalEntity == null)
            {
                throw new ArgumentNullException("originalEntity");
            }

            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // The string cast on the StringValue gives the plain text. The fallback sets
            // PrimaryEmail to null, and ProcessPrimaryEmail later copies this value into the
            // primary Emails entry.
            _Schema.CheckSetValue<StringValue>(entity, GoogleUserFields.PrimaryEmailField, value => originalEntity.PrimaryEmail = (string)value, () => originalEntity.PrimaryEmail = null);

            // Fallbacks differ by field. Nullable scalars reset to null, while several list fields
            // reset to a placeholder list, an empty list or null, as each call shows.
            _Schema.CheckSetValue<MultiValue<StringValue>>(
                entity,
                GoogleUserFields.AddressesField,
                value => originalEntity.Addresses = AddressFactory.CreateComponent(value).ToList(),
                () => originalEntity.Addresses = EmptyAddresses);

            _Schema.CheckSetValue<BooleanValue>(entity, GoogleUserFields.AgreedToTermsField, value => originalEntity.AgreedToTerms = (bool)value, () => originalEntity.AgreedToTerms = null);
            _Schema.CheckSetValue<BooleanValue>(
                entity,
                GoogleUserFields.ChangePasswordAtNextLoginField,
                value => originalEntity.ChangePasswordAtNextLogin = (bool)value,
                () => originalEntity.ChangePasswordAtNextLogin = null);
            _Schema.CheckSetValue<TimestampValue>(entity, GoogleUserFields.CreationTimeField, value => originalEntity.CreationTime = (DateTime)value, () => originalEntity.CreationTime = null);
            _Schema.CheckSetValue<StringValue>(entity, GoogleUserFields.CustomerIdField, value => originalEntity.CustomerId = (string)value, () => originalEntity.CustomerId = null);
            // The fallback copies EmptyEmails with ToList, so the later Add and Remove calls in
            // ProcessPrimaryEmail and ProcessFlattenedEmails change only this user's list. The
            // shared template is left untouched.
            _Schema.CheckSetValue<MultiValue<StringValue>>(
                entity,
                GoogleUserFields.EmailsField,
                value => originalEntity.Emails = _EmailFactory.CreateComponent(value).ToList(),
                () => originalEntity.Emails = EmptyEmails.ToList());
            _Schema.CheckSetValue<StringValue>(entity, GoogleSharedFields.EtagField, value => originalEntity.ETag = (string)value, () => originalEntity.ETag = null);
            _Schema.CheckSetValue<MultiValue<StringValue>>(
                entity,
                GoogleUserFields.ExternalIdsField,
                value => originalEntity.ExternalIds = ExternalIdFactory.CreateComponent(value).ToList(),
                () => originalEntity.ExternalIds = EmptyExternalIds.ToList());
            _Schema.CheckSetValue<StringValue>(entity, GoogleSharedFields.IdField, value => originalEntity.Id = (string)value, () => originalEntity.Id = null);
            // Ims and NonEditableAliases reset to a new empty list, unlike the placeholder-based
            // fallbacks.
            _Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleUserFields.ImsField, value => originalEntity.Ims = ImFactory.CreateComponent(value).ToList(), () => originalEntity.Ims = new List<UserIm>());

            _Schema.CheckSetValue<BooleanValue>(
                entity,
                GoogleUserFields.IncludeInGlobalAddressListField,
                value => originalEntity.IncludeInGlobalAddressList = (bool)value,
                () => originalEntity.IncludeInGlobalAddressList = null);
            _Schema.CheckSetValue<BooleanValue>(entity, GoogleUserFields.IpWhitelistedField, value => originalEntity.IpWhitelisted = (bool)value, () => originalEntity.IpWhitelisted = null);
            _Schema.CheckSetValue<BooleanValue>(entity, GoogleUserFields.IsAdminField, value => originalEntity.IsAdmin = (bool)value, () => originalEntity.IsAdmin = null);
            _Schema.CheckSetValue<BooleanValue>(
                entity,
                GoogleUserFields.IsDelegatedAdminField,
                value => originalEntity.IsDelegatedAdmin = (bool)value,
                () => originalEntity.IsDelegatedAdmin = null);
            _Schema.CheckSetValue<BooleanValue>(entity, GoogleUserFields.IsMailboxSetupField, value => originalEntity.IsMailboxSetup = (bool)value, () => originalEntity.IsMailboxSetup = null);

            _Schema.CheckSetValue<StringValue>(entity, GoogleSharedFields.KindField, value => originalEntity.Kind = (string)value, () => originalEntity.Kind = null);
            _Schema.CheckSetValue<TimestampValue>(entity, GoogleUserFields.LastLoginTimeField, value => originalEntity.LastLoginTime = (DateTime)value, () => originalEntity.LastLoginTime = null);

            // Each of the three name parts goes through SetNameComponent, which creates the
            // UserName container on demand. Setting FamilyName on a user whose Name is null
            // therefore works, and so does resetting it to null.
            _Schema.CheckSetValue<StringValue>(
                entity,
                GoogleUserFields.FamilyNameField,
                value => SetNameComponent(originalEntity, () => { originalEntity.Name.FamilyName = (string)value; }),
                () => SetNameComponent(originalEntity, () => { originalEntity.Name.FamilyName = null; }));
            _Schema.CheckSetValue<StringValue>(
                entity,
                GoogleUserFields.FullNameField,
                value => SetNameComponent(originalEntity, () => { originalEntity.Name.FullName = (string)value; }),
                () => SetNameComponent(originalEntity, () => { originalEntity.Name.FullName = null; }));
            _Schema.CheckSetValue<StringValue>(
                entity,
                GoogleUserFields.GivenNameField,
                value => SetNameComponent(originalEntity, () => { originalEntity.Name.GivenName = (string)value; }),
                () => SetNameComponent(originalEntity, () => { originalEntity.Name.GivenName = null; }));

            _Schema.CheckSetValue<MultiValue<StringValue>>(
                entity,
                GoogleUserFields.NonEditableAliasesField,
                value => originalEntity.NonEditableAliases = StringFactory.CreateComponent(value).ToList(),
                () => originalEntity.NonEditableAliases = new List<string>());
            _Schema.CheckSetValue<StringValue>(entity, GoogleUserFields.OrgUnitPathField, value => originalEntity.OrgUnitPath = (string)value, () => originalEntity.OrgUnitPath = null);
            // Organizations gets its own copy of the placeholder list, because
            // ProcessPrimaryOrganization may remove from it and add to it afterwards.
            _Schema.CheckSetValue<MultiValue<StringValue>>(
                entity,
                GoogleUserFields.OrganizationsField,
                value => originalEntity.Organizations = _OrganizationFactory.CreateComponent(value).ToList(),
                () => originalEntity.Organizations = EmptyOrganizations.ToList());
            _Schema.CheckSetValue<MultiValue<StringValue>>(
                entity,
                GoogleUserFields.PhonesField,
                value => originalEntity.Phones = PhoneFactory.CreateComponent(value).ToList(),
                () => originalEntity.Phones = EmptyPhones);
            // Relations resets to null rather than to an empty or placeholder list.
            _Schema.CheckSetValue<MultiValue<StringValue>>(
                entity,
                GoogleUserFields.RelationsField,
                value => originalEntity.Relations = RelationFactory.CreateComponent(value).ToList(),
                () => originalEntity.Relations = null);

            _Schema.CheckSetValue<BooleanValue>(entity, GoogleUserFields.SuspendedField, value => originalEntity.Suspended = (bool)value, () => originalEntity.Suspended = null);
            _Schema.CheckSetValue<StringValue>(
                entity,
                GoogleUserFields.SuspensionReasonField,
                value => originalEntity.SuspensionReason = (string)value,
                () => originalEntity.SuspensionReason = null);

            _Schema.CheckSetValue<StringValue>(
                entity,
                GoogleUserFields.ThumbnailPhotoUrlField,
                value => originalEntity.ThumbnailPhotoUrl = (string)value,
                () => originalEntity.ThumbnailPhotoUrl = null);

            // Custom
            ProcessExternalIds(originalEntity, entity);
            // Order matters. ProcessPrimaryEmail runs before ProcessFlattenedEmails, so a
            // flattened email whose type matches the primary entry's Type or CustomType removes
            // that primary entry again. The external id and organization passes run after the list
            // fields above, so their results replace entries mapped there.
            ProcessPrimaryEmail(originalEntity);
            ProcessFlattenedEmails(originalEntity, entity);
            ProcessPrimaryOrganization(originalEntity, entity);
        }

        /// <summary>
        /// Guarantees user.Name is non-null before the supplied action dereferences it. The action
        /// closes over the user, so it must run only after the check.
        /// </summary>
        private void SetNameComponent(User user, Action setAction)
        {
            if (user.Name == null)
            {
                user.Name = new UserName();
            }

            setAction();
        }

        /// <summary>
        /// Processes the primary organization.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="changedEntity">The changed entity.</param>
        /// <exception cref="System.ArgumentNullException">
        /// user
        /// or
        /// changedEntity
        /// </exception>
        private void ProcessPrimaryOrganization(User user, IConnectorEntity changedEntity)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            if (changedEntity == null)
            {
                throw new ArgumentNullException("changedEntity");
            }

            // When the schema has no flattened primary-organization fields, Organizations keeps
            // exactly what the Organizations field mapping gave it.
            if (!_AnyFlattenedPrimaryOrganizationFields)
            {
                return;
            }

            // A new primary organization is always built from scratch, so sub-fields that are
            // absent from the entity stay null instead of being copied from the old primary.
            var primaryOrganization = new UserOrganization
                                          {
                                              Primary = true
                                          };

            // The empty fallback actions leave a property at its default of null instead of
            // resetting anything on the user.
            _Schema.CheckSetValue<StringValue>(changedEntity, GoogleUserFields.PrimaryOrganizationNameField, value => primaryOrganization.Name = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(changedEntity, GoogleUserFields.PrimaryOrganizationTitleField, value => primaryOrganization.Title = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(changedEntity, GoogleUserFields.PrimaryOrganizationTypeField, value => primaryOrganization.Type = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(changedEntity, GoogleUserFields.PrimaryOrganizationCustomTypeField, value => primaryOrganization.CustomType = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(changedEntity, GoogleUserFields.PrimaryOrganizationDepartmentField, value => primaryOrganization.Department = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(changedEntity, GoogleUserFields.PrimaryOrganizationSymbolField, value => primaryOrganization.Symbol = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(changedEntity, GoogleUserFields.PrimaryOrganizationLocationField, value => primaryOrganization.Location = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(changedEntity, GoogleUserFields.PrimaryOrganizationDescriptionField, value => primaryOrganization.Description = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(changedEntity, GoogleUserFields.PrimaryOrganizationDomainField, value => primaryOrganization.Domain = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(changedEntity, GoogleUserFields.PrimaryOrganizationCostCenterField, value => primaryOrganization.CostCenter = (string)value, () => { });

            // Replaces a null Organizations list through the callback, so the Remove and Add calls
            // below have a collection to work on.
            user.Organizations.FixNullCollection(collection => user.Organizations = collection);

            // The removal and the add run inside WaitOnMutex on a named Mutex, so code that uses
            // the same mutex name does not run alongside this replacement.
            new Mutex(false, "902341AD-36EC-4F6B-9E28-2362DFCA8CE7").WaitOnMutex(
                () =>
                    {
                        // Only the first entry with Primary set to true is removed. If several
                        // entries are flagged primary, the others stay in the list.
                        UserOrganization originalPrimary = user.Organizations.FirstOrDefault(organization => organization.Primary.HasValue && organization.Primary.Value);
                        if (originalPrimary != null)
                        {
                            user.Organizations.Remove(originalPrimary);
                        }

                        // The new primary is added only if the entity itself carries a field in
                        // the FlattenedPrimaryOrganization group. If the schema has such fields
                        // but the entity has none, the old primary is removed and nothing replaces
                        // it.
                        if (changedEntity.Any(field => string.Equals(field.Key.GroupName, "FlattenedPrimaryOrganization", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            user.Organizations.Add(primaryOrganization);
                        }
                    });
        }

        /// <summary>
        /// Makes sure the Emails list holds one entry, flagged primary, whose Address equals
        /// user.PrimaryEmail, and moves that entry to the end of the list.
        /// </summary>
        private void ProcessPrimaryEmail(User user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            // Replaces a null Emails list so the searches below have something to search.
            user.Emails.FixNullCollection(collection => user.Emails = collection);

            // primaryEmail is the first entry flagged primary; newPrimary is the first unflagged
            // entry whose Address already equals PrimaryEmail.
            UserEmail primaryEmail = user.Emails.FirstOrDefault(email => email.Primary.HasValue && email.Primary.Value);
            UserEmail newPrimary = user.Emails.FirstOrDefault(email => email.Address.Equals(user.PrimaryEmail) && (!email.Primary.HasValue || !email.Primary.Value));

            // Case one: nothing is flagged and no address matches, so a new primary entry is
            // created. For example, with Emails [b@x] and PrimaryEmail c@x, the result is [b@x,
            // c@x(primary)].
            if (primaryEmail == null && newPrimary == null)
            {
                primaryEmail = new UserEmail
                                   {
                                       Address = user.PrimaryEmail, 
                                       Primary = true
                                   };
            }
            else if (primaryEmail == null)
            {
                // Case two: no entry is flagged, but one matches by address. It is moved to the
                // end and flagged. For example, [a@x, b@x] with PrimaryEmail b@x becomes [a@x,
                // b@x(primary)].
                user.Emails.Remove(newPrimary);
                primaryEmail = newPrimary;
                primaryEmail.Primary = true;
            }
            else
            {
                // Case three: a primary already exists, so its address is overwritten. For
                // example, [a@x(primary), b@x] with PrimaryEmail c@x becomes [b@x, c@x(primary)].
                // Any unflagged entry that matches PrimaryEmail is left where it is.
                user.Emails.Remove(primaryEmail);
                primaryEmail.Address = user.PrimaryEmail;
            }

            // All three branches end by appending, so the primary entry always ends up last in the
            // list.
            user.Emails.Add(primaryEmail);
        }

        /// <summary>
        /// For each entity field whose key yields an email key, adds a non-primary email built from
        /// that key's type. Any existing emails of the same type are removed first.
        /// </summary>
        private void ProcessFlattenedEmails(User user, IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, IValue>> changedEntity)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            if (changedEntity == null)
            {
                throw new ArgumentNullException("changedEntity");
            }

            if (!_AnyFlattenedEmailFields)
            {
                return;
            }

            // Replaces a null Emails list before entries are removed and added.
            user.Emails.FixNullCollection(collection => user.Emails = collection);

            foreach (var changeField in changedEntity)
            {
                UserEmailKey emailKey;
                // Only entity fields whose key yields an email key through TryGetEmailKey are
                // used. The loop runs over the entity's fields, not the schema's, so schema fields
                // missing from the entity leave the emails alone.
                if (changeField.Key.TryGetEmailKey(out emailKey))
                {
                    // The field value is turned into text with an invariant-culture IConvertible
                    // conversion. The result is always marked non-primary.
                    var userExternalId = new UserEmail
                                             {
                                                        Primary = false,
                                                        Address = ((IConvertible)changeField.Value).ToString(CultureInfo.InvariantCulture)
                                                    };

                    // A type found in UserEmailNonCustomTypes is stored directly. Any other type
                    // is stored as Type "custom" with the real name in CustomType; for example, a
                    // key type "badge" becomes Type "custom" and CustomType "badge".
                    bool nonCustomType = CommunicatorConstants.UserEmailNonCustomTypes.Contains(emailKey.Type);
                    if (nonCustomType)
                    {
                        userExternalId.Type = emailKey.Type;
                    }
                    else
                    {
                        userExternalId.Type = "custom";
                        userExternalId.CustomType = emailKey.Type;
                    }

                    // The clearing ignores the Primary flag, so an entry of the same type is
                    // replaced even if it is the primary one. If two entity fields have the same
                    // type, only the last added one remains.
                    ClearEmailOfType(user, emailKey.Type, nonCustomType);
                    user.Emails.Add(userExternalId);
                }
            }
        }

        /// <summary>
        /// Processes the external identifiers.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="changedEntity">The changed entity.</param>
        /// <exception cref="System.ArgumentNullException">
        /// user
        /// or
        /// changedEntity
        /// </exception>
        private void ProcessExternalIds(User user, IConnectorEntity changedEntity)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            if (changedEntity == null)
            {
                throw new ArgumentNullException("changedEntity");
            }

            // Without flattened external id fields in the schema, ExternalIds keeps the list built
            // from the ExternalIdsField mapping, including the placeholder entry.
            if (!_AnyFlattenedExternalIdFields)
            {
                return;
            }

            user.ExternalIds.FixNullCollection(collection => user.ExternalIds = collection);

            // The loop runs over schema keys, not entity fields. Every flattened external id type
            // in the schema therefore has its existing entries cleared, even when the entity does
            // not mention that key.
            foreach (var field in _Schema.Keys)
            {
                UserExternalIdKey userExternalIdKey;
                if (field.TryGetExternalIdKey(out userExternalIdKey))
                {
                    GroupedNameValueCollectionKey key = field;
                    // When the key is missing from the entity, SingleOrDefault returns a default
                    // pair whose Value is null, so the type is cleared and nothing is added. More
                    // than one matching key makes SingleOrDefault throw.
                    var fieldValue = changedEntity.SingleOrDefault(e => e.Key.Equals(key));
                    bool nonCustomType = CommunicatorConstants.UserExternalIdNonCustomTypes.Contains(userExternalIdKey.Type);
                    // Clearing happens before the value check. For example, an existing custom id
                    // "badge" with value 7 is removed, and a new one is added only if the entity
                    // supplies a value such as 9, which becomes Value "9".
                    ClearExternalIdOfType(user, userExternalIdKey.Type, nonCustomType);

                    // For it not to be deleted, it needs to have a value.
                    if (fieldValue.Value != null)
                    {
                        var userExternalId = new UserExternalId
                                                 {
                                                     Value = ((IConvertible)fieldValue.Value).ToString(CultureInfo.InvariantCulture)
                                                 };

                        if (nonCustomType)
                        {
                            userExternalId.Type = userExternalIdKey.Type;
                        }
                        else
                        {
                            userExternalId.Type = "custom";
                            userExternalId.CustomType = userExternalIdKey.Type;
                        }

                        user.ExternalIds.Add(userExternalId);
                    }
                }
            }

            // If the list is empty, assign null, as the SDK does not seem to allow for an empty list.
            if (user.ExternalIds.Any() == false)
            {
                user.ExternalIds = null;
            }
        }

        /// <summary>
        /// Clears the e-mail addresses of type.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="type">The type.</param>
        /// <param name="nonCustomType">True if the e-mail type isn't a custom type.</param>
        /// <exception cref="System.ArgumentNullException">
        /// user
        /// or
        /// type
        /// </exception>
        private void ClearEmailOfType(User user, string type, bool nonCustomType)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            // In the non-custom case, entries match on Type; in the custom case they match on
            // CustomType. Both comparisons ignore case, so "Work" and "work" count as the same
            // type.
            var toBeCleared = user.Emails
                                  .Where(
                                          externalId =>
                                          (nonCustomType && string.Equals(externalId.Type, type, StringComparison.InvariantCultureIgnoreCase))
                                          || (!nonCustomType && string.Equals(externalId.CustomType, type, StringComparison.InvariantCultureIgnoreCase)))
                                  .ToArray();

            // The matches are copied into an array first, so removing them does not change the
            // sequence that is being enumerated.
            toBeCleared.Visit(id => user.Emails.Remove(id));
        }

        /// <summary>
        /// Clears the external identifier of type.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="type">The type.</param>
        /// <param name="nonCustomType">True if the user external id type isn't a custom type.</param>
        /// <exception cref="System.ArgumentNullException">
        /// user
        /// or
        /// type
        /// </exception>
        private void ClearExternalIdOfType(User user, string type, bool nonCustomType)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            // This uses the same matching rule as ClearEmailOfType, applied to ExternalIds.
            var toBeCleared = user.ExternalIds
                                  .Where(
                                          externalId =>
                                          (nonCustomType && string.Equals(externalId.Type, type, StringComparison.InvariantCultureIgnoreCase))
                                          || (!nonCustomType && string.Equals(externalId.CustomType, type, StringComparison.InvariantCultureIgnoreCase)))
                                  .ToArray();

            // The matches are copied with ToArray before removal, so the list can be changed
            // safely while the snapshot is being walked.
            toBeCleared.Visit(id => user.ExternalIds.Remove(id));
        }
    }
}
