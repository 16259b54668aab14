/*
 * Converts a Google Data contact entry into a connector entity whose keys follow an entity schema.
 * The constructor reads the schema once. It records which flattened field groups the schema uses
 * and builds the per-instance multi-value adapters, whose flag depends on which primary fields the
 * schema holds. Transform hands each contact property to entity.SetValue along with a presence
 * test and a deferred value lambda, then runs the external-id, primary-organization and
 * primary-email flattening steps in that order. Finally it checks that every schema key ended up
 * in the entity, and throws otherwise. Adapters that need no schema input are static and shared by
 * all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Google.GData.Contacts;
using Google.GData.Extensions;
using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.IdentityBroker.Entity;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Maps one ContactEntry to one IConnectorEntity; the schema fixed at construction decides
	/// which keys are expected and how element adapters are configured.
	/// </summary>
	public class DomainContactEntityAdapter : IValueAdapter<IConnectorEntity, ContactEntry>
	{
		/// <summary>
		/// Passed to every SetValue call and walked at the end of Transform to verify that no
		/// schema key is missing.
		/// </summary>
		private readonly IEntitySchema _Schema;

		/// <summary>
		/// Shared string-list adapter, used for group membership HRefs and hobby values.
		/// </summary>
		private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<string>> MultiStringAdapter;

		/// <summary>
		/// Per-instance because its element adapter's flag is computed from the schema in the
		/// constructor; the static primary adapter below always gets false.
		/// </summary>
		private readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<EMail>> _EmailAdapter;
		private static readonly IValueAdapter<XElement, EMail> PrimaryEmailAdapter;

		/// <summary>
		/// External ids need no schema-dependent flag, so one shared adapter serves all instances.
		/// </summary>
		private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<ExternalId>> ExternalIdAdapter;

		private readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<IMAddress>> _ImAddressAdapter;
		private static readonly IValueAdapter<XElement, IMAddress> PrimaryImAddressAdapter;

		private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<Jot>> JotAdapter;

		private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<Language>> LanguageAdapter;

		private readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<global::Google.GData.Extensions.Organization>> _OrganizationAdapter;
		private static readonly IValueAdapter<XElement, global::Google.GData.Extensions.Organization> PrimaryOrganizationAdapter;

		private readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<PhoneNumber>> _PhoneNumberAdapter;
		private static readonly IValueAdapter<XElement, PhoneNumber> PrimaryPhoneNumberAdapter;

		private readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<StructuredPostalAddress>> _PostalAddressAdapter;
		private static readonly IValueAdapter<XElement, StructuredPostalAddress> PrimaryPostalAddressAdapter;

		private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<Relation>> RelationAdapter;

		private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<Website>> WebsiteAdapter;

		/// <summary>
		/// The three flags are fixed in the constructor; each one turns on the matching Process
		/// step in Transform.
		/// </summary>
		private readonly bool _AnyFlattenedExternalIdFields;
		private readonly bool _AnyFlattenedPrimaryOrganizationFields;
		private readonly bool _AnyFlattenedPrimaryEmailFields;

		public DomainContactEntityAdapter(IEntitySchema schema)
		{
			// A null schema is rejected with ArgumentNullException before any field is set.
			if (schema == null)
			{
				throw new ArgumentNullException("schema");
			}

			_Schema = schema;

			// A group matches when any schema key's GroupName equals it. The external-id and
			// organization tests ignore case, e.g. "flattenedexternalid" also matches.
			_AnyFlattenedExternalIdFields = schema.Keys.Any(key => string.Equals(key.GroupName, "FlattenedExternalId", StringComparison.InvariantCultureIgnoreCase));
			_AnyFlattenedPrimaryOrganizationFields = schema.Keys.Any(key => string.Equals(key.GroupName, "FlattenedPrimaryOrganization", StringComparison.InvariantCultureIgnoreCase));
			// Unlike the two lines above, this uses the default string.Equals, so the group name
			// must match "FlattenedPrimaryEmail" with exact casing.
			_AnyFlattenedPrimaryEmailFields = schema.Keys.Any(key => string.Equals(key.GroupName, "FlattenedPrimaryEmail"));

			// Each element adapter gets true when the schema has the matching primary field. For
			// email and organization it also gets true when any field of the flattened group is
			// present. Phone, IM and postal adapters look only at their primary field.
			_EmailAdapter = new MultiValueTypedAdapter<EMail>(new ContactEmailToXElementAdapter(schema.ContainsKey(GoogleDomainContactFields.PrimaryEmailField) || _AnyFlattenedPrimaryEmailFields));
			_ImAddressAdapter = new MultiValueTypedAdapter<IMAddress>(new ContactIMAddressToXElementAdapter(schema.ContainsKey(GoogleDomainContactFields.PrimaryIMAddressField)));
			_OrganizationAdapter = new MultiValueTypedAdapter<global::Google.GData.Extensions.Organization>(new ContactOrganizationToXElementAdapter(schema.ContainsKey(GoogleDomainContactFields.PrimaryOrganizationField) || _AnyFlattenedPrimaryOrganizationFields));
			_PhoneNumberAdapter = new MultiValueTypedAdapter<PhoneNumber>(new ContactPhoneNumberToXElementAdapter(schema.ContainsKey(GoogleDomainContactFields.PrimaryPhonenumberField)));
			_PostalAddressAdapter = new MultiValueTypedAdapter<StructuredPostalAddress>(new ContactPostalAddressToXElementAdapter(schema.ContainsKey(GoogleDomainContactFields.PrimaryPostalAddressField)));
		}

		/// <summary>
		/// Runs once before first use of the type and fills every static adapter, including
		/// ContactIdAdapter, which is declared below it.
		/// </summary>
		static DomainContactEntityAdapter()
		{
			MultiStringAdapter = new MultiValueStringAdapter();

			// Single-item adapters for the primary-value fields are always built with false.
			PrimaryEmailAdapter = new ContactEmailToXElementAdapter(false);
			PrimaryImAddressAdapter = new ContactIMAddressToXElementAdapter(false);
			PrimaryOrganizationAdapter = new ContactOrganizationToXElementAdapter(false);
			PrimaryPhoneNumberAdapter = new ContactPhoneNumberToXElementAdapter(false);
			PrimaryPostalAddressAdapter = new ContactPostalAddressToXElementAdapter(false);

			ExternalIdAdapter = new MultiValueTypedAdapter<ExternalId>(new ContactExternalIdToXElementAdapter());
			JotAdapter = new MultiValueTypedAdapter<Jot>(new ContactJotToXElementAdapter());
			LanguageAdapter = new MultiValueTypedAdapter<Language>(new ContactLanguageToXElementAdapter());
			RelationAdapter = new MultiValueTypedAdapter<Relation>(new ContactRelationToXElementAdapter());
			WebsiteAdapter = new MultiValueTypedAdapter<Website>(new ContactWebsiteToXElementAdapter());
			// Used only to derive the ContactId field from the entry's id URI.
			ContactIdAdapter = new ContactIdAdapter();
		}

		private static readonly IValueAdapter<string, string> ContactIdAdapter;

		/// <summary>
		/// sourceValue must not be null, because the presence tests read its properties directly.
		/// The steps run in order: direct fields, then the three flattening steps, then the
		/// completeness check over the schema keys.
		/// </summary>
		public IConnectorEntity Transform(ContactEntry sourceValue)
		{
			IConnectorEntity entity = new ConnectorEntity();

			// The third argument is a presence test evaluated here. The value is a lambda, so it
			// is not read at this call, and the test covers the nulls the lambda would
			// dereference.
			entity.SetValue(_Schema, GoogleDomainContactFields.BillingInformationField, sourceValue.BillingInformation != null, () => (StringValue)sourceValue.BillingInformation);
			entity.SetValue(_Schema, GoogleDomainContactFields.BirthdayField, sourceValue.Birthday != null, () => (StringValue)sourceValue.Birthday);
			// Deleted gets a constant true test, so the call always supplies a condition of true
			// and the value is taken from the property as a BooleanValue.
			entity.SetValue(_Schema, GoogleDomainContactFields.DeletedField, true, () => (BooleanValue)sourceValue.Deleted);
			entity.SetValue(_Schema, GoogleDomainContactFields.DirectoryServerField, sourceValue.DirectoryServer != null, () => (StringValue)sourceValue.DirectoryServer);
			// Multi-valued fields add a predicate on the converted MultiValue that is true only
			// when its Value is non-null and holds at least one item, e.g. an empty Emails list
			// gives false.
			entity.SetValue(_Schema, GoogleDomainContactFields.EmailsField, sourceValue.Emails != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => _EmailAdapter.Transform(sourceValue.Emails));
			entity.SetValue(_Schema, GoogleDomainContactFields.ExternalIdsField, sourceValue.ExternalIds != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => ExternalIdAdapter.Transform(sourceValue.ExternalIds));
			// Group memberships are reduced to their HRef strings before the string-list adapter
			// runs.
			entity.SetValue(_Schema, GoogleDomainContactFields.GroupMembershipField, sourceValue.GroupMembership != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => MultiStringAdapter.Transform(sourceValue.GroupMembership.Select(membership => membership.HRef)));
			// Each hobby's Value is cast to string, so the field holds plain text items.
			entity.SetValue(_Schema, GoogleDomainContactFields.HobbiesField, sourceValue.Hobbies != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => MultiStringAdapter.Transform(sourceValue.Hobbies.Select(hobby => (string)hobby.Value)));
			// ContactId and Id share the same three-step null test on Id, Uri and Content.
			// ContactId passes the URI through ContactIdAdapter, while Id keeps the raw URI text.
			entity.SetValue(_Schema, GoogleDomainContactFields.ContactIdField, sourceValue.Id != null && sourceValue.Id.Uri != null && sourceValue.Id.Uri.Content != null, () => (StringValue)ContactIdAdapter.Transform(sourceValue.Id.Uri.Content));
			entity.SetValue(_Schema, GoogleDomainContactFields.IdField, sourceValue.Id != null && sourceValue.Id.Uri != null && sourceValue.Id.Uri.Content != null, () => (StringValue)sourceValue.Id.Uri.Content);
			entity.SetValue(_Schema, GoogleDomainContactFields.IMsField, sourceValue.IMs != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => _ImAddressAdapter.Transform(sourceValue.IMs));
			entity.SetValue(_Schema, GoogleDomainContactFields.InitialsField, sourceValue.Initials != null, () => (StringValue)sourceValue.Initials);
			entity.SetValue(_Schema, GoogleDomainContactFields.JotsField, sourceValue.Jots != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => JotAdapter.Transform(sourceValue.Jots));
			entity.SetValue(_Schema, GoogleDomainContactFields.LanguagesField, sourceValue.Languages != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => LanguageAdapter.Transform(sourceValue.Languages));
			entity.SetValue(_Schema, GoogleDomainContactFields.LocationField, sourceValue.Location != null, () => (StringValue)sourceValue.Location);
			entity.SetValue(_Schema, GoogleDomainContactFields.MaidenNameField, sourceValue.MaidenName != null, () => (StringValue)sourceValue.MaidenName);
			entity.SetValue(_Schema, GoogleDomainContactFields.MileageField, sourceValue.Mileage != null, () => (StringValue)sourceValue.Mileage);
			// Name parts test Name for null as well as the part itself, so a contact with no Name
			// gets false for all nine name fields.
			entity.SetValue(_Schema, GoogleDomainContactFields.AdditionalNameField, sourceValue.Name != null && sourceValue.Name.AdditionalName != null, () => (StringValue)sourceValue.Name.AdditionalName);
			entity.SetValue(_Schema, GoogleDomainContactFields.AdditionalNamePhoneticsField, sourceValue.Name != null && sourceValue.Name.AdditionalNamePhonetics != null, () => (StringValue)sourceValue.Name.AdditionalNamePhonetics);
			entity.SetValue(_Schema, GoogleDomainContactFields.FamilyNameField, sourceValue.Name != null && sourceValue.Name.FamilyName != null, () => (StringValue)sourceValue.Name.FamilyName);
			entity.SetValue(_Schema, GoogleDomainContactFields.FamilyNamePhoneticsField, sourceValue.Name != null && sourceValue.Name.FamilyNamePhonetics != null, () => (StringValue)sourceValue.Name.FamilyNamePhonetics);
			entity.SetValue(_Schema, GoogleDomainContactFields.FullNameField, sourceValue.Name != null && sourceValue.Name.FullName != null, () => (StringValue)sourceValue.Name.FullName);
			entity.SetValue(_Schema, GoogleDomainContactFields.GivenNameField, sourceValue.Name != null && sourceValue.Name.GivenName != null, () => (StringValue)sourceValue.Name.GivenName);
			entity.SetValue(_Schema, GoogleDomainContactFields.GivenNamePhoneticsField, sourceValue.Name != null && sourceValue.Name.GivenNamePhonetics != null, () => (StringValue)sourceValue.Name.GivenNamePhonetics);
			entity.SetValue(_Schema, GoogleDomainContactFields.NamePrefixField, sourceValue.Name != null && sourceValue.Name.NamePrefix != null, () => (StringValue)sourceValue.Name.NamePrefix);
			entity.SetValue(_Schema, GoogleDomainContactFields.NameSuffixField, sourceValue.Name != null && sourceValue.Name.NameSuffix != null, () => (StringValue)sourceValue.Name.NameSuffix);
			entity.SetValue(_Schema, GoogleDomainContactFields.NicknameField, sourceValue.Nickname != null, () => (StringValue)sourceValue.Nickname);
			entity.SetValue(_Schema, GoogleDomainContactFields.OccupationField, sourceValue.Occupation != null, () => (StringValue)sourceValue.Occupation);
			entity.SetValue(_Schema, GoogleDomainContactFields.OrganizationsField, sourceValue.Organizations != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => _OrganizationAdapter.Transform(sourceValue.Organizations));
			entity.SetValue(_Schema, GoogleDomainContactFields.PhonenumbersField, sourceValue.Phonenumbers != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => _PhoneNumberAdapter.Transform(sourceValue.Phonenumbers));
			entity.SetValue(_Schema, GoogleDomainContactFields.PhotoEtagField, sourceValue.PhotoEtag != null, () => (StringValue)sourceValue.PhotoEtag);
			// PhotoUri is stored as its string form, and the null test guards the ToString call.
			entity.SetValue(_Schema, GoogleDomainContactFields.PhotoUriField, sourceValue.PhotoUri != null, () => (StringValue)sourceValue.PhotoUri.ToString());
			entity.SetValue(_Schema, GoogleDomainContactFields.PostalAddressesField, sourceValue.PostalAddresses != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => _PostalAddressAdapter.Transform(sourceValue.PostalAddresses));
			// The primary email is turned into an XElement and stored as that element's XML text
			// via ToString. The IM, phone and postal lines below follow the same pattern.
			entity.SetValue(_Schema, GoogleDomainContactFields.PrimaryEmailField, sourceValue.PrimaryEmail != null, () => (StringValue)PrimaryEmailAdapter.Transform(sourceValue.PrimaryEmail).ToString());
			entity.SetValue(_Schema, GoogleDomainContactFields.PrimaryIMAddressField, sourceValue.PrimaryIMAddress != null, () => (StringValue)PrimaryImAddressAdapter.Transform(sourceValue.PrimaryIMAddress).ToString());
			entity.SetValue(_Schema, GoogleDomainContactFields.PrimaryPhonenumberField, sourceValue.PrimaryPhonenumber != null, () => (StringValue)PrimaryPhoneNumberAdapter.Transform(sourceValue.PrimaryPhonenumber).ToString());
			// No primary-organization property is read. The organization is the first entry in
			// Organizations with Primary set, and the Any test ensures FirstOrDefault finds one
			// before the lambda uses it.
			entity.SetValue(_Schema, GoogleDomainContactFields.PrimaryOrganizationField, sourceValue.Organizations != null && sourceValue.Organizations.Any(org => org.Primary), () => (StringValue)PrimaryOrganizationAdapter.Transform(sourceValue.Organizations.FirstOrDefault(org => org.Primary)).ToString());
			entity.SetValue(_Schema, GoogleDomainContactFields.PrimaryPostalAddressField, sourceValue.PrimaryPostalAddress != null, () => (StringValue)PrimaryPostalAddressAdapter.Transform(sourceValue.PrimaryPostalAddress).ToString());
			entity.SetValue(_Schema, GoogleDomainContactFields.PriorityField, sourceValue.Priority != null, () => (StringValue)sourceValue.Priority);
			entity.SetValue(_Schema, GoogleDomainContactFields.RelationsField, sourceValue.Relations != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => RelationAdapter.Transform(sourceValue.Relations));
			entity.SetValue(_Schema, GoogleDomainContactFields.SensitivityField, sourceValue.Sensitivity != null, () => (StringValue)sourceValue.Sensitivity);
			entity.SetValue(_Schema, GoogleDomainContactFields.ShortNameField, sourceValue.ShortName != null, () => (StringValue)sourceValue.ShortName);
			entity.SetValue(_Schema, GoogleDomainContactFields.SubjectField, sourceValue.Subject != null, () => (StringValue)sourceValue.Subject);
			entity.SetValue(_Schema, GoogleDomainContactFields.WebsitesField, sourceValue.Websites != null, (MultiValue<StringValue> value) => value.Value != null && value.Value.Any(), () => WebsiteAdapter.Transform(sourceValue.Websites));

			// Flattening runs after the direct fields. Each step returns at once unless its
			// constructor flag is set.
			ProcessExternalIds(entity, sourceValue);
			ProcessPrimaryOrganization(entity, sourceValue);
			ProcessPrimaryEmail(entity, sourceValue);

			// Every key in the schema's key set must now be in the entity. A single absent key
			// fails the whole conversion.
			foreach (GroupedNameValueCollectionKey key in _Schema.SchemaKey.Keys)
			{
				if (!entity.Contains(key))
				{
					string id;

					// The message uses the entry's id URI when available, otherwise the NullValue
					// resource text.
					if (sourceValue.Id != null && sourceValue.Id.Uri != null && sourceValue.Id.Uri.Content != null)
					{
						id = sourceValue.Id.Uri.Content;
					}
					else
					{
						id = GoogleCommunicatorResources.NullValue;
					}

					// A plain Exception is thrown, built from MissingFieldTemplate with the
					// contact id as argument 0 and the missing key as argument 1.
					throw new Exception(string.Format(GoogleCommunicatorResources.MissingFieldTemplate, id, key));
				}
			}

			return entity;
		}

		/// <summary>
		/// Copies the address, label and rel of the PrimaryEmail property into three flattened
		/// fields. Each field is guarded by its own null test, and a contact without a primary
		/// email adds nothing.
		/// </summary>
		private void ProcessPrimaryEmail(IConnectorEntity entity, ContactEntry sourceValue)
		{
			if (!_AnyFlattenedPrimaryEmailFields)
			{
				// Without a FlattenedPrimaryEmail-group key in the schema, these fields are
				// neither expected nor set.
				return; // Exclude
			}

			EMail primaryEmail = sourceValue.PrimaryEmail;

			if (primaryEmail != null)
			{
				entity.SetValue(_Schema, GoogleDomainContactFields.FlattenedPrimaryEmailAddressField, primaryEmail.Address != null, () => (StringValue)primaryEmail.Address);
				entity.SetValue(_Schema, GoogleDomainContactFields.FlattenedPrimaryEmailLabelField, primaryEmail.Label != null, () => (StringValue)primaryEmail.Label);
				entity.SetValue(_Schema, GoogleDomainContactFields.FlattenedPrimaryEmailRelField, primaryEmail.Rel != null, () => (StringValue)primaryEmail.Rel);
			}
		}

		/// <summary>
		/// Copies six properties of the first organization with Primary set into flattened fields.
		/// The selection rule is the same one used for PrimaryOrganizationField in Transform.
		/// </summary>
		private void ProcessPrimaryOrganization(IConnectorEntity entity, ContactEntry sourceValue)
		{
			if (!_AnyFlattenedPrimaryOrganizationFields)
			{
				return; // Exclude
			}

			// When several organizations are marked primary, only the first in list order is used.
			// When none is, nothing is set.
			global::Google.GData.Extensions.Organization primaryOrganization = sourceValue.Organizations.FirstOrDefault(org => org.Primary);

			if (primaryOrganization != null)
			{
				entity.SetValue(_Schema, GoogleDomainContactFields.FlattenedPrimaryOrganizationLabelField, primaryOrganization.Label != null, () => (StringValue)primaryOrganization.Label);
				entity.SetValue(_Schema, GoogleDomainContactFields.FlattenedPrimaryOrganizationDepartmentField, primaryOrganization.Department != null, () => (StringValue)primaryOrganization.Department);
				entity.SetValue(_Schema, GoogleDomainContactFields.FlattenedPrimaryOrganizationJobDescriptionField, primaryOrganization.JobDescription != null, () => (StringValue)primaryOrganization.JobDescription);
				entity.SetValue(_Schema, GoogleDomainContactFields.FlattenedPrimaryOrganizationSymbolField, primaryOrganization.Symbol != null, () => (StringValue)primaryOrganization.Symbol);
				entity.SetValue(_Schema, GoogleDomainContactFields.FlattenedPrimaryOrganizationTitleField, primaryOrganization.Title != null, () => (StringValue)primaryOrganization.Title);
				entity.SetValue(_Schema, GoogleDomainContactFields.FlattenedPrimaryOrganizationRelField, primaryOrganization.Rel != null, () => (StringValue)primaryOrganization.Rel);
			}
		}

		/// <summary>
		/// Flattens each external id into its own key, so the number of keys added equals the
		/// number of ExternalIds entries.
		/// </summary>
		private void ProcessExternalIds(IConnectorEntity entity, ContactEntry sourceValue)
		{
			if (!_AnyFlattenedExternalIdFields)
			{
				return; // Exclude
			}

			foreach (ExternalId externalId in sourceValue.ExternalIds)
			{
				// The key combines Relation and Label, with null replaced by an empty string. For
				// example, relation "account" with a null label becomes ("account", ""). Two ids
				// with equal relation and label produce the same key.
				ContactExternalIdKey key = new ContactExternalIdKey(externalId.Relation ?? string.Empty, externalId.Label ?? string.Empty);

				// The presence test is always true, so the call supplies true and the value is
				// taken from externalId.Value even when that value is null.
				entity.SetValue(_Schema, key, true, () => (StringValue)externalId.Value);
			}
		}
	}
}
