/*
 * Maps a connector entity's schema-keyed values onto a Google Data API ContactEntry, either a new
 * one or an existing one updated in place. The public MapEntity overload walks the schema fields
 * in a fixed order, handing CheckSetValue a setter and a reset action for each field. Multi-valued
 * fields are rebuilt from scratch through the factory fields, while primary fields replace only
 * the entries flagged Primary. After those fields, four passes apply phonetic names, flattened
 * external IDs, a flattened primary organization and a flattened primary email, each working on
 * what the earlier steps already wrote to the contact. Schema-derived factories and flags are
 * fixed at construction, so one instance serves one schema.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;
using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.IdentityBroker.Entity.Schema.Interfaces;
using Visitor = ZenmeDor.Visitor;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Implements IEntityMapper for ContactEntry; every field is readonly and set by the end of the
	/// constructor, and the static factories are shared by every instance.
	/// </summary>
	public class DomainContactEntityMapper : IEntityMapper<ContactEntry>
	{
		/// <summary>
		/// Schema that supplies the field keys and answers the ContainsKey and group-name checks
		/// used to build the per-instance factories and flags.
		/// </summary>
		private readonly IEntitySchema _Schema;

		/// <summary>
		/// Factories that do not depend on the schema are static and shared; the typed list
		/// factories wrap a per-item factory that builds one entry of the target type.
		/// </summary>
		private static readonly IPlugInFactory<IEnumerable<string>, MultiValue<StringValue>> StringFactory = new MultiValueStringFactory();
		private static readonly IPlugInFactory<IEnumerable<ExternalId>, MultiValue<StringValue>> ExternalIdFactory = new MultiValueTypedFactory<ExternalId>(new ContactExternalIdFromXElementFactory());
		/// <summary>
		/// Per-instance list factories, built in the constructor because their first constructor
		/// argument depends on whether the schema holds the matching primary field.
		/// </summary>
		private readonly IPlugInFactory<IEnumerable<EMail>, MultiValue<StringValue>> _EmailFactory;
		private readonly IPlugInFactory<IEnumerable<IMAddress>, MultiValue<StringValue>> _ImAddressFactory;
		private static readonly IPlugInFactory<IEnumerable<Language>, MultiValue<StringValue>> LanguageFactory = new MultiValueTypedFactory<Language>(new ContactLanguageFromXElementFactory());
		private readonly IPlugInFactory<IEnumerable<Organization>, MultiValue<StringValue>> _OrganizationFactory;
		private readonly IPlugInFactory<IEnumerable<PhoneNumber>, MultiValue<StringValue>> _PhoneNumberFactory;
		private readonly IPlugInFactory<IEnumerable<StructuredPostalAddress>, MultiValue<StringValue>> _PostalAddressFactory;
		/// <summary>
		/// Single-item factories used by the SetPrimary methods; each receives one parsed XElement
		/// and is built with the arguments (false, true), while the list factories always get false
		/// as their second argument.
		/// </summary>
		private static readonly IPlugInFactory<EMail, XElement> PrimaryEmailFactory = new ContactEmailFromXElementFactory(false, true);
		private static readonly IPlugInFactory<IMAddress, XElement> PrimaryImAddressFactory = new ContactIMAddressFromXElementFactory(false, true);
		private static readonly IPlugInFactory<PhoneNumber, XElement> PrimaryPhoneNumberFactory = new ContactPhoneNumberFromXElementFactory(false, true);
		private static readonly IPlugInFactory<Organization, XElement> PrimaryOrganizationFactory = new ContactOrganizationFromXElementFactory(false, true);
		private static readonly IPlugInFactory<StructuredPostalAddress, XElement> PrimaryPostalAddressFactory = new ContactPostalAddressFromXElementFactory(false, true);
		private static readonly IPlugInFactory<IEnumerable<Relation>, MultiValue<StringValue>> RelationFactory = new MultiValueTypedFactory<Relation>(new ContactRelationFromXElementFactory());
		private static readonly IPlugInFactory<IEnumerable<Website>, MultiValue<StringValue>> WebsiteFactory = new MultiValueTypedFactory<Website>(new ContactWebsiteFromXElementFactory());
		/// <summary>
		/// Flags computed once from the schema's group names; the matching Process method returns
		/// at once when its flag is false, so a schema with no flattened fields of a kind leaves
		/// that collection to the earlier steps.
		/// </summary>
		private readonly bool _AnyFlattenedExternalIdFields;
		private readonly bool _AnyFlattenedPrimaryOrganizationFields;
		private readonly bool _AnyFlattenedPrimaryEmailFields;

		/// <summary>
		/// Throws ArgumentNullException on a null schema before any field is built, since every
		/// factory and flag below queries it.
		/// </summary>
		public DomainContactEntityMapper(IEntitySchema schema)
		{
			if (schema == null) throw new ArgumentNullException("schema");
			_Schema = schema;
			// The first argument is true exactly when the schema contains the primary field for
			// the same kind of entry, for example PrimaryEmailField for the email list factory.
			_EmailFactory = new MultiValueTypedFactory<EMail>(new ContactEmailFromXElementFactory(_Schema.ContainsKey(GoogleDomainContactFields.PrimaryEmailField), false));
			_ImAddressFactory = new MultiValueTypedFactory<IMAddress>(new ContactIMAddressFromXElementFactory(_Schema.ContainsKey(GoogleDomainContactFields.PrimaryIMAddressField), false));
			_PhoneNumberFactory = new MultiValueTypedFactory<PhoneNumber>(new ContactPhoneNumberFromXElementFactory(_Schema.ContainsKey(GoogleDomainContactFields.PrimaryPhonenumberField), false));
			_OrganizationFactory = new MultiValueTypedFactory<Organization>(new ContactOrganizationFromXElementFactory(_Schema.ContainsKey(GoogleDomainContactFields.PrimaryOrganizationField), false));
			_PostalAddressFactory = new MultiValueTypedFactory<StructuredPostalAddress>(new ContactPostalAddressFromXElementFactory(_Schema.ContainsKey(GoogleDomainContactFields.PrimaryPostalAddressField), false));
			// Each flag is true when at least one schema key belongs to the named group; a schema
			// with no keys leaves all three false.
			_AnyFlattenedExternalIdFields = _Schema.Keys.Any(key => string.Equals(key.GroupName, "FlattenedExternalId", StringComparison.InvariantCultureIgnoreCase));
			_AnyFlattenedPrimaryOrganizationFields = _Schema.Keys.Any(key => string.Equals(key.GroupName, "FlattenedPrimaryOrganization"));
			_AnyFlattenedPrimaryEmailFields = _Schema.Keys.Any(key => string.Equals(key.GroupName, "FlattenedPrimaryEmail"));
		}

		/// <summary>
		/// Creates a blank ContactEntry and fills it through the in-place overload, so a new
		/// contact and an updated one go through the same rules.
		/// </summary>
		public ContactEntry MapEntity(IConnectorEntity entity)
		{
			ContactEntry contact = new ContactEntry();
			MapEntity(contact, entity);

			return contact;
		}

		/// <summary>
		/// Updates originalEntity in place from entity. Each CheckSetValue call pairs a schema key
		/// with a setter taking the typed value and an action that resets the property, either
		/// nulling a string or emptying a collection. The statement order matters: collection
		/// fields come before their Primary counterparts, name parts before ProcessPhonetics, and
		/// the ExternalIdsField list before ProcessExternalIds, so each later step edits what the
		/// earlier one wrote.
		/// </summary>
		public void MapEntity(ContactEntry originalEntity, IConnectorEntity entity)
		{
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.BillingInformationField, (value => originalEntity.BillingInformation = (string)value), (() => originalEntity.BillingInformation = null));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.BirthdayField, (value => originalEntity.Birthday = (string)value), (() => originalEntity.Birthday = null));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.DirectoryServerField, (value => originalEntity.DirectoryServer = (string)value), (() => originalEntity.DirectoryServer = null));
			// List setters replace the whole collection, leaving only the entries the factory
			// builds from the value; anything the contact held before is gone.
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.EmailsField, (value => SetEmails(originalEntity, value)), (() => originalEntity.Emails.ClearNullableCollection()));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.ExternalIdsField, (value => SetExternalIds(originalEntity, value)), (() => originalEntity.ExternalIds.ClearNullableCollection()));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.GroupMembershipField, (value => SetGroupMemberships(originalEntity, value)), (() => originalEntity.GroupMembership.ClearNullableCollection()));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.HobbiesField, (value => SetHobby(originalEntity, value)), (() => originalEntity.Hobbies.ClearNullableCollection()));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.IMsField, (value => SetImAddresses(originalEntity, value)), (() => originalEntity.IMs.ClearNullableCollection()));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.InitialsField, (value => originalEntity.Initials = (string)value), (() => originalEntity.Initials = null));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.JotsField, (value => SetJots(originalEntity, value)), (() => originalEntity.Jots.ClearNullableCollection()));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.LanguagesField, (value => SetLanguages(originalEntity, value)), (() => originalEntity.Languages.ClearNullableCollection()));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.LocationField, (value => originalEntity.Location = (string)value), (() => originalEntity.Location = null));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.MaidenNameField, (value => originalEntity.MaidenName = (string)value), (() => originalEntity.MaidenName = null));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.MileageField, (value => originalEntity.Mileage = (string)value), (() => originalEntity.Mileage = null));
			// Name parts go through SetNameComponent so that both the setter and the reset create
			// a Name when the contact has none; a reset of FullName on a contact without a Name
			// therefore leaves an empty Name object behind.
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.AdditionalNameField, (value => SetNameComponent(originalEntity, (() => originalEntity.Name.AdditionalName = (string)value))), (() => SetNameComponent(originalEntity, () =>originalEntity.Name.AdditionalName = null)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FamilyNameField, (value => SetNameComponent(originalEntity, (() => originalEntity.Name.FamilyName = (string)value))), (() => SetNameComponent(originalEntity, () => originalEntity.Name.FamilyName = null)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FullNameField, (value => SetNameComponent(originalEntity, (() => originalEntity.Name.FullName = (string)value))), (() => SetNameComponent(originalEntity, () => originalEntity.Name.FullName = null)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.GivenNameField, (value => SetNameComponent(originalEntity, (() => originalEntity.Name.GivenName = (string)value))), (() => SetNameComponent(originalEntity, () => originalEntity.Name.GivenName = null)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.NamePrefixField, (value => SetNameComponent(originalEntity, (() => originalEntity.Name.NamePrefix = (string)value))), (() => SetNameComponent(originalEntity, () => originalEntity.Name.NamePrefix = null)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.NameSuffixField, (value => SetNameComponent(originalEntity, (() => originalEntity.Name.NameSuffix = (string)value))), (() => SetNameComponent(originalEntity, () => originalEntity.Name.NameSuffix = null)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.NicknameField, (value => originalEntity.Nickname = (string)value), (() => originalEntity.Nickname = null));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.OccupationField, (value => originalEntity.Occupation = (string)value), (() => originalEntity.Occupation = null));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.OrganizationsField, (value => SetOrganizations(originalEntity, value)), (() => originalEntity.Organizations.ClearNullableCollection()));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.PhonenumbersField, (value => SetPhoneNumbers(originalEntity, value)), (() => originalEntity.Phonenumbers.ClearNullableCollection()));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.PhotoEtagField, (value => originalEntity.PhotoEtag = (string)value), (() => originalEntity.PhotoEtag = null));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.PostalAddressesField, (value => SetPostalAddresses(originalEntity, value)), (() => originalEntity.PostalAddresses.ClearNullableCollection()));
			// Primary fields run after their list fields, so a primary entry set here survives the
			// list step; placed before, SetEmails would clear it again.
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.PrimaryEmailField, (value => SetPrimaryEmail(originalEntity, value)), (() => ClearPrimaryEmail(originalEntity)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.PrimaryIMAddressField, (value => SetPrimaryImAddress(originalEntity, value)), (() => ClearPrimaryIMAddress(originalEntity)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.PrimaryPhonenumberField, (value => SetPrimaryPhoneNumber(originalEntity, value)), (() => ClearPrimaryPhoneNumber(originalEntity)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.PrimaryOrganizationField, (value => SetPrimaryOrganization(originalEntity, value)), (() => ClearPrimaryOrganization(originalEntity)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.PrimaryPostalAddressField, (value => SetPrimaryPostalAddress(originalEntity, value)), (() => ClearPrimaryPostalAddress(originalEntity)));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.PriorityField, (value => originalEntity.Priority = (string)value), (() => originalEntity.Priority = null));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.RelationsField, (value => SetRelations(originalEntity, value)), (() => originalEntity.Relations.ClearNullableCollection()));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.SensitivityField, (value => originalEntity.Sensitivity = (string)value), (() => originalEntity.Sensitivity = null));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.ShortNameField, (value => originalEntity.ShortName = (string)value), (() => originalEntity.ShortName = null));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.SubjectField, (value => originalEntity.Subject = (string)value), (() => originalEntity.Subject = null));
			_Schema.CheckSetValue<MultiValue<StringValue>>(entity, GoogleDomainContactFields.WebsitesField, (value => SetWebsites(originalEntity, value)), (() => originalEntity.Websites.ClearNullableCollection()));
			// These passes run last because they depend on values written above: phonetics test
			// the mapped name parts, and the flattened passes remove and re-add entries in
			// collections that the list setters may already have rebuilt.
			ProcessPhonetics(originalEntity, entity);
			ProcessExternalIds(originalEntity, entity);
			ProcessPrimaryOrganization(originalEntity, entity);
			ProcessPrimaryEmail(originalEntity, entity);
		}

		/// <summary>
		/// Makes sure Name exists before running the given assignment, so callers can set or clear
		/// a single name part without checking for null themselves.
		/// </summary>
		private void SetNameComponent(ContactEntry originalEntity, Action setNameComponent)
		{
			if (originalEntity.Name == null)
			{
				originalEntity.Name = new Name();
			}

			setNameComponent();
		}

		/// <summary>
		/// Runs after the name fields in MapEntity, so the checks below see the names just written
		/// rather than those the contact held before the mapping.
		/// </summary>
		private void ProcessPhonetics(ContactEntry contact, IConnectorEntity entity)
		{
			// A phonetic value is written only when its name part is non-empty after mapping. With
			// no given name, for example, the given-name phonetic field is left untouched, even if
			// the entity asks to clear it; with no Name at all, none is written.
			if (contact.Name == null)
				return;

			if (!string.IsNullOrEmpty(contact.Name.AdditionalName)) _Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.AdditionalNamePhoneticsField, (value => SetNameComponent(contact, () => contact.Name.AdditionalNamePhonetics = (string)value)), (() => SetNameComponent(contact, () => contact.Name.AdditionalNamePhonetics = null)));
			if (!string.IsNullOrEmpty(contact.Name.FamilyName)) _Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FamilyNamePhoneticsField, (value => SetNameComponent(contact, () => contact.Name.FamilyNamePhonetics = (string)value)), (() => SetNameComponent(contact, () => contact.Name.FamilyNamePhonetics = null)));
			if (!string.IsNullOrEmpty(contact.Name.GivenName)) _Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.GivenNamePhoneticsField, (value => SetNameComponent(contact, () => contact.Name.GivenNamePhonetics = (string)value)), (() => SetNameComponent(contact, () => contact.Name.GivenNamePhonetics = null)));
		}

		/// <summary>
		/// Replaces the primary email with one assembled from the flattened email fields when the
		/// schema has any; null arguments throw ArgumentNullException.
		/// </summary>
		private void ProcessPrimaryEmail(ContactEntry originalEntity, IConnectorEntity entity)
		{
			if (originalEntity == null) throw new ArgumentNullException("originalEntity");
			if (entity == null) throw new ArgumentNullException("entity");

			if (!_AnyFlattenedPrimaryEmailFields)
				return;

			// Built before the entity is read and always flagged Primary; the reset actions below
			// do nothing, so a missing flattened field simply leaves that property unset on the
			// new EMail.
			EMail primaryEmail = new EMail()
				{
					Primary = true
				};

			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FlattenedPrimaryEmailAddressField, (value => primaryEmail.Address = (string)value), (() => { }));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FlattenedPrimaryEmailLabelField, (value => primaryEmail.Label = (string)value), (() => { }));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FlattenedPrimaryEmailRelField, (value => primaryEmail.Rel = (string)value), (() => { }));

			// The entry returned by PrimaryEmail is removed even when the entity carries no
			// flattened email fields; such an entity ends this pass with the old primary dropped
			// and nothing added in its place.
			EMail existing = originalEntity.PrimaryEmail;
			if (existing != null)
				originalEntity.Emails.Remove(existing);

			// The group match here ignores case; one field from the group in the entity is enough
			// to add the email, even when the address itself was not among the fields set above.
			if (entity.Any(field => string.Equals(field.Key.GroupName, "FlattenedPrimaryEmail", StringComparison.InvariantCultureIgnoreCase)))
				originalEntity.Emails.Add(primaryEmail);
		}

		/// <summary>
		/// Replaces the primary organization with one assembled from the flattened organization
		/// fields; same structure as ProcessPrimaryEmail, but the collection edit runs inside
		/// WaitOnMutex on a named Mutex created with initiallyOwned false.
		/// </summary>
		private void ProcessPrimaryOrganization(ContactEntry originalEntity, IConnectorEntity entity)
		{
			if (originalEntity == null) throw new ArgumentNullException("originalEntity");
			if (entity == null) throw new ArgumentNullException("entity");

			if (!_AnyFlattenedPrimaryOrganizationFields)
				return;

			// As with the email, an absent flattened field leaves the matching property unset
			// because the reset actions do nothing.
			Organization primaryOrganization = new Organization
				{
					Primary = true
				};

			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FlattenedPrimaryOrganizationLabelField, (value => primaryOrganization.Label = (string)value), (() => { }));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FlattenedPrimaryOrganizationDepartmentField, (value => primaryOrganization.Department = (string)value), (() => { }));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FlattenedPrimaryOrganizationJobDescriptionField, (value => primaryOrganization.JobDescription = (string)value), (() => { }));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FlattenedPrimaryOrganizationSymbolField, (value => primaryOrganization.Symbol = (string)value), (() => { }));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FlattenedPrimaryOrganizationTitleField, (value => primaryOrganization.Title = (string)value), (() => { }));
			_Schema.CheckSetValue<StringValue>(entity, GoogleDomainContactFields.FlattenedPrimaryOrganizationRelField, (value => primaryOrganization.Rel = (string)value), (() => { }));

			(new Mutex(false, "902341AD-36EC-4F6B-9E28-2362DFCA8CE7")).WaitOnMutex(() =>
				{
					// FirstOrDefault picks only the first entry flagged Primary, so if two
					// organizations carry the flag, one of them stays in the collection.
					Organization existing = originalEntity.Organizations.FirstOrDefault(org => org.Primary);
					if (existing != null)
					{
						originalEntity.Organizations.Remove(existing);
					}

					// Same rule as the email pass: the new organization is added only when the
					// entity holds at least one field of the FlattenedPrimaryOrganization group,
					// compared without regard to case.
					if (entity.Any(field => string.Equals(field.Key.GroupName, "FlattenedPrimaryOrganization", StringComparison.InvariantCultureIgnoreCase)))
						originalEntity.Organizations.Add(primaryOrganization);
				});
		}

		/// <summary>
		/// Turns each schema key that TryGetExternalIdKey accepts into one ExternalId entry,
		/// replacing any entry that has the same label and relation; keys it rejects are skipped.
		/// </summary>
		private void ProcessExternalIds(ContactEntry originalEntity, IConnectorEntity entity)
		{
			if (!_AnyFlattenedExternalIdFields)
				return;

			foreach (GroupedNameValueCollectionKey fieldKey in _Schema.Keys)
			{
				ContactExternalIdKey externalIdKey;
				if (fieldKey.TryGetExternalIdKey(out externalIdKey))
				{
					GroupedNameValueCollectionKey key = fieldKey;
					// SingleOrDefault throws InvalidOperationException if the entity holds more
					// than one pair with this key; with none it returns a default KeyValuePair
					// whose Value is null, which the check below treats as absent.
					KeyValuePair<GroupedNameValueCollectionKey, IValue> value = entity.SingleOrDefault(e => e.Key.Equals(key));

					// Clearing happens before the null check, so a schema key with no value in the
					// entity still removes matching IDs. Example: key with label "Payroll" and no
					// relation, no such field in the entity; an existing ID labelled "payroll"
					// with no relation is removed and none is added.
					ClearExternalIdOfType(originalEntity, externalIdKey.Label, externalIdKey.Relation);

					// Only a present value adds an entry, its text taken from ToString with the
					// invariant culture.
					if (value.Value != null)
					{
						ExternalId externalId = new ExternalId()
						{
							Value = value.Value.ToString(CultureInfo.InvariantCulture)
						};

						// Label and relation are copied only when non-empty; ClearExternalIdOfType
						// reads null and empty alike, so either form is replaced on the next run.
						if (!string.IsNullOrEmpty(externalIdKey.Label))
						{
							externalId.Label = externalIdKey.Label;
						}
						if (!string.IsNullOrEmpty(externalIdKey.Relation))
						{
							externalId.Relation = externalIdKey.Relation;
						}

						originalEntity.ExternalIds.Add(externalId);
					}
				}
			}
		}

		/// <summary>
		/// Removes every external ID whose label and relation both match, with null read as empty
		/// and case ignored; for example label null and relation "work" matches an ID with label ""
		/// and relation "WORK".
		/// </summary>
		private void ClearExternalIdOfType(ContactEntry originalEntity, string label, string relation)
		{
			if (originalEntity == null) throw new ArgumentNullException("originalEntity");

			// Materialised with ToArray so the removals below do not change the collection while
			// the Where is still enumerating it.
			ExternalId[] ids = originalEntity.ExternalIds.Where(externalId => string.Equals((externalId.Label ?? string.Empty), (label ?? string.Empty), StringComparison.InvariantCultureIgnoreCase) && string.Equals((externalId.Relation ?? string.Empty), (relation ?? string.Empty), StringComparison.InvariantCultureIgnoreCase)).ToArray();

			ids.Visit(id => originalEntity.ExternalIds.Remove(id));
		}

		/// <summary>
		/// Each list setter follows one pattern: clear the collection, build typed items from the
		/// multi-value through its factory, and add them in the order the factory yields.
		/// </summary>
		private void SetEmails(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.Emails.Clear();
			IEnumerable<EMail> emails = _EmailFactory.CreateComponent(value);
			emails.Visit(email => entity.Emails.Add(email));
		}

		/// <summary>
		/// Removes every Primary entry first, then parses the string value as XML and adds the
		/// single entry the primary factory builds; a string that is not well-formed XML makes
		/// XElement.Parse throw XmlException after the clear, leaving the collection with no
		/// primary entry.
		/// </summary>
		private void SetPrimaryEmail(ContactEntry entity, StringValue value)
		{
			ClearPrimaryEmail(entity);
			EMail email = PrimaryEmailFactory.CreateComponent(XElement.Parse((string)value));
			entity.Emails.Add(email);
		}

		/// <summary>
		/// Copies, clears and re-adds so that every entry flagged Primary is dropped while the
		/// others keep their relative order; an empty collection stays empty.
		/// </summary>
		private void ClearPrimaryEmail(ContactEntry entity)
		{
			EMail[] emails = entity.Emails.ToArray();
			entity.Emails.Clear();
			emails.Where(email => !email.Primary).Visit(email => entity.Emails.Add(email));
		}

		/// <summary>
		/// Replaces the external IDs wholesale; ProcessExternalIds runs later in MapEntity and
		/// edits this list by label and relation.
		/// </summary>
		private void SetExternalIds(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.ExternalIds.Clear();
			IEnumerable<ExternalId> externalIds = ExternalIdFactory.CreateComponent(value);
			externalIds.Visit(externalId => entity.ExternalIds.Add(externalId));
		}

		/// <summary>
		/// Each string becomes the HRef of a new GroupMembership; no other property is set.
		/// </summary>
		private void SetGroupMemberships(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.GroupMembership.Clear();
			IEnumerable<string> memberships = StringFactory.CreateComponent(value);
			memberships.Visit(membership => entity.GroupMembership.Add(new GroupMembership() { HRef = membership }));
		}

		/// <summary>
		/// Each string becomes a Hobby through its constructor.
		/// </summary>
		private void SetHobby(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.Hobbies.Clear();
			IEnumerable<string> hobbies = StringFactory.CreateComponent(value);
			hobbies.Visit(hobby => entity.Hobbies.Add(new Hobby(hobby)));
		}

		/// <summary>
		/// The IM list factory was told in the constructor whether PrimaryIMAddressField is in the
		/// schema.
		/// </summary>
		private void SetImAddresses(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.IMs.Clear();
			IEnumerable<IMAddress> imAddresses = _ImAddressFactory.CreateComponent(value);
			imAddresses.Visit(im => entity.IMs.Add(im));
		}

		/// <summary>
		/// Same flow as SetPrimaryEmail, applied to the IMs collection.
		/// </summary>
		private void SetPrimaryImAddress(ContactEntry entity, StringValue value)
		{
			ClearPrimaryIMAddress(entity);
			IMAddress address = PrimaryImAddressFactory.CreateComponent(XElement.Parse((string)value));
			entity.IMs.Add(address);
		}

		/// <summary>
		/// Same copy, clear and re-add as ClearPrimaryEmail, keeping only the non-primary IM
		/// addresses.
		/// </summary>
		private void ClearPrimaryIMAddress(ContactEntry entity)
		{
			IMAddress[] addresses = entity.IMs.ToArray();
			entity.IMs.Clear();
			addresses.Where(address => !address.Primary).Visit(address => entity.IMs.Add(address));
		}

		/// <summary>
		/// Each string becomes the Value of a new Jot.
		/// </summary>
		private void SetJots(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.Jots.Clear();
			IEnumerable<string> jots = StringFactory.CreateComponent(value);
			jots.Visit(jot => entity.Jots.Add(new Jot() { Value = jot }));
		}

		/// <summary>
		/// Languages come from the static LanguageFactory and have no primary variant in this
		/// mapper.
		/// </summary>
		private void SetLanguages(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.Languages.Clear();
			IEnumerable<Language> languages = LanguageFactory.CreateComponent(value);
			languages.Visit(language => entity.Languages.Add(language));
		}

		/// <summary>
		/// ProcessPrimaryOrganization later removes the first Primary entry this leaves, when the
		/// schema has flattened organization fields.
		/// </summary>
		private void SetOrganizations(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.Organizations.Clear();
			IEnumerable<Organization> organizations = _OrganizationFactory.CreateComponent(value);
			organizations.Visit(organization => entity.Organizations.Add(organization));
		}

		/// <summary>
		/// Same flow as SetPrimaryEmail, applied to the Organizations collection.
		/// </summary>
		private void SetPrimaryOrganization(ContactEntry entity, StringValue value)
		{
			ClearPrimaryOrganization(entity);
			Organization organization = PrimaryOrganizationFactory.CreateComponent(XElement.Parse((string)value));
			entity.Organizations.Add(organization);
		}

		/// <summary>
		/// Drops every Primary organization, while ProcessPrimaryOrganization drops only the first
		/// one.
		/// </summary>
		private void ClearPrimaryOrganization(ContactEntry entity)
		{
			Organization[] organizations = entity.Organizations.ToArray();
			entity.Organizations.Clear();
			organizations.Where(organization => !organization.Primary).Visit(organization => entity.Organizations.Add(organization));
		}

		/// <summary>
		/// The phone list factory was told in the constructor whether PrimaryPhonenumberField is in
		/// the schema.
		/// </summary>
		private void SetPhoneNumbers(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.Phonenumbers.Clear();
			IEnumerable<PhoneNumber> phoneNumbers = _PhoneNumberFactory.CreateComponent(value);
			phoneNumbers.Visit(phoneNumber => entity.Phonenumbers.Add(phoneNumber));
		}

		/// <summary>
		/// Same flow as SetPrimaryEmail, applied to the Phonenumbers collection.
		/// </summary>
		private void SetPrimaryPhoneNumber(ContactEntry entity, StringValue value)
		{
			ClearPrimaryPhoneNumber(entity);
			PhoneNumber phoneNumber = PrimaryPhoneNumberFactory.CreateComponent(XElement.Parse((string)value));
			entity.Phonenumbers.Add(phoneNumber);
		}

		/// <summary>
		/// Keeps only the non-primary phone numbers, in their existing order.
		/// </summary>
		private void ClearPrimaryPhoneNumber(ContactEntry entity)
		{
			PhoneNumber[] phoneNumbers = entity.Phonenumbers.ToArray();
			entity.Phonenumbers.Clear();
			phoneNumbers.Where(phoneNumber => !phoneNumber.Primary).Visit(phoneNumber => entity.Phonenumbers.Add(phoneNumber));
		}

		private void SetPostalAddresses(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.PostalAddresses.Clear();
			IEnumerable<StructuredPostalAddress> postalAddresses = _PostalAddressFactory.CreateComponent(value);
			postalAddresses.Visit(postalAddress => entity.PostalAddresses.Add(postalAddress));
		}

		/// <summary>
		/// Same flow as SetPrimaryEmail, applied to the PostalAddresses collection.
		/// </summary>
		private void SetPrimaryPostalAddress(ContactEntry entity, StringValue value)
		{
			ClearPrimaryPostalAddress(entity);
			StructuredPostalAddress postalAddress = PrimaryPostalAddressFactory.CreateComponent(XElement.Parse((string)value));
			entity.PostalAddresses.Add(postalAddress);
		}

		/// <summary>
		/// Keeps only the non-primary postal addresses, in their existing order.
		/// </summary>
		private void ClearPrimaryPostalAddress(ContactEntry entity)
		{
			StructuredPostalAddress[] postalAddresses = entity.PostalAddresses.ToArray();
			entity.PostalAddresses.Clear();
			postalAddresses.Where(postalAddress => !postalAddress.Primary).Visit(postalAddress => entity.PostalAddresses.Add(postalAddress));
		}

		/// <summary>
		/// Relations and websites use static factories that take no schema flag.
		/// </summary>
		private void SetRelations(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.Relations.Clear();
			IEnumerable<Relation> relations = RelationFactory.CreateComponent(value);
			relations.Visit(relation => entity.Relations.Add(relation));
		}

		private void SetWebsites(ContactEntry entity, MultiValue<StringValue> value)
		{
			entity.Websites.Clear();
			IEnumerable<Website> websites = WebsiteFactory.CreateComponent(value);
			websites.Visit(website => entity.Websites.Add(website));
		}
	}
}
