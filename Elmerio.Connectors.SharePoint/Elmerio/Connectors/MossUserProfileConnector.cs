/*
 * Reads and writes SharePoint user profiles as connector entities through a communicator, which
 * GetCommunicator builds anew from the stored factory information. The constructor loads the
 * profile schema once into a name-to-type map, which outgoing conversion uses to pick date
 * parsing. Reads run through GetUserProfileByUserName or GetAllUserProfiles, then
 * ConvertCsEntryFromPropertyData and CreateValueTypeFromProfileData. Writes run through AddEntry
 * or ReplaceEntry, then ConvertCsEntryToPropertyData, ConvertAttributeToValues and
 * ConvertAttributeValueToValue, then UpdateProfile. The key "UserProfileGUID" on the entity side
 * is renamed to "UserProfile_GUID" on the profile side, and back again on reads. GetAllEntities
 * stores a change token under LastChangeTokenName, and PollChanges reads and replaces it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using System.Web;
using System.Xml;
using Elmerio.Communicators;
using Elmerio.Communicators.UserProfileChangeService;
using ZenmeDor;
using Elmerio.Repository;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connectors
{
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "This class is not a collection")]
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Arguments are indirectly validated through the call to the communicator")]
	public partial class MossUserProfileConnector : SharePointUserProfileConnectorBase
	{
		/// <summary>
		/// The CommunicatorInformation.
		/// </summary>
		private readonly ISharePointUserProfileCommunicatorFactoryInformation _CommunicatorFactoryInformation;
		/// <summary>
		/// A dictionary of all the types.
		/// </summary>
		private readonly Dictionary<string, string> _ProfileTypes;


		/// <summary>
		/// Initializes a new instance of the <see cref="MossUserProfileConnector"/> class. 
		/// </summary>
		/// <param name="connectorId">The connector id.</param>
		/// <param name="schema">The schema.</param>
		/// <param name="name">The connector name.</param>
		/// <param name="connectorGroup">The connector group.</param>
		/// <param name="communicatorFactoryInformation">The communicator factory information.</param>
		/// <param name="contextFactory">The context factory.</param>
		public MossUserProfileConnector(Guid connectorId, IEntitySchema schema, string name, IConnectorGroup connectorGroup, ISharePointUserProfileCommunicatorFactoryInformation communicatorFactoryInformation, IConnectorEntityPartitionContextFactory contextFactory)
			: base(connectorId, schema, name, connectorGroup, contextFactory)
		{
			// The check must come before GetCommunicator below, because that method reads the
			// factory information field.
			if (communicatorFactoryInformation == null)
				throw new ArgumentNullException("communicatorFactoryInformation");

			// This is assigned before the first GetCommunicator call, since the factory builds the
			// communicator from this field.
			_CommunicatorFactoryInformation = communicatorFactoryInformation;

			ISharePointUserProfileCommunicator communicator = GetCommunicator();

			// The schema is fetched once, at construction, so building a connector already needs
			// the profile service to answer.
			Communicators.UserProfileService.PropertyInfo[] propertyInfos = communicator.GetUserProfileSchema();

			_ProfileTypes = new Dictionary<string, string>();

			foreach (Communicators.UserProfileService.PropertyInfo propertyInfo in propertyInfos)
			{
				// Assigning through the indexer means a repeated property name keeps its last type
				// rather than throwing.
				_ProfileTypes[propertyInfo.Name] = propertyInfo.Type;
			}
		}

		/// <summary>
		/// Modifies the anchor.
		/// </summary>
		/// <param name="oldKey">The old anchor value.</param>
		/// <param name="newKey">The new anchor value.</param>
		public override void ModifyAnchor(MultiKeyValue oldKey, MultiKeyValue newKey)
		{
			// Only the first key value is used; it is cast to a distinguished name, turned into a
			// profile name, then into its string form.
			string existingProfileName = UserProfileToNameAdapter.Transform(ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName)(DistinguishedNameValue)oldKey.KeyValues[0]));
			string newProfileName = UserProfileToNameAdapter.Transform(ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName)(DistinguishedNameValue)newKey.KeyValues[0]));

			// The check runs before MigrateProfile, so it applies before any change is sent.
			SharePointUtilities.PreventSelfMigration(existingProfileName, newProfileName);

			GetCommunicator().MigrateProfile(existingProfileName, newProfileName);
		}

		/// <summary>
		/// Deletes the entity.
		/// </summary>
		/// <param name="entityId">The entity id.</param>
		public override void DeleteEntity(MultiKeyValue entityId)
		{
			// A single delete is wrapped in a one-element array so it goes through the same null
			// check and conversion as a batch.
			DeleteEntities(new[] { entityId });
		}

		/// <summary>
		/// Deletes the entities.
		/// </summary>
		/// <param name="entityIds">The entity ids.</param>
		public override void DeleteEntities(IEnumerable<MultiKeyValue> entityIds)
		{
			if (entityIds == null)
				throw new ArgumentNullException("entityIds");

			ISharePointUserProfileCommunicator communicator = GetCommunicator();

			// This query is lazy; each id's first key value is read as a distinguished name and
			// converted to a profile name string.
			IEnumerable<string> keyValue =
				entityIds.Select(entityId => new { entityId, userProfileDn = (DistinguishedNameValue)entityId.KeyValues[0] })
				.Select(x => new { x.entityId, userProfileDnValue = ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName)x.userProfileDn) })
				.Select(x => UserProfileToNameAdapter.Transform(x.userProfileDnValue));

			// The names are first produced here, so a key that fails to convert only surfaces
			// during this call.
			keyValue.Visit(communicator.DeleteProfile);
		}

		/// <summary>
		/// Deletes all entities using a paginator.
		/// </summary>
		public override void DeleteAllEntities()
		{
			var propertyDataNameAdapter = new PropertyDataNameAdapter();
			ISharePointUserProfileCommunicator communicator = GetCommunicator();

			IEnumerable<IEnumerable<IPropertyData>> results = communicator.GetAllUserProfiles();

			// Each profile's name comes from its first property; a profile with no properties
			// makes First throw.
			IEnumerable<string> keyValue = results.Select(profile => propertyDataNameAdapter.Transform(profile.First()));

			keyValue.Visit(communicator.DeleteProfile);
		}

		/// <summary>
		/// Polls the changes.
		/// </summary>
		/// <param name="changeState">State of the change.</param>
		/// <returns></returns>
		public override IEnumerable<MultiKeyValue> PollChanges(IStoredValueCollection changeState)
		{
			ISharePointUserProfileCommunicator communicator = GetCommunicator();

			var lastChangeToken = changeState.GetValue<string>(LastChangeTokenName);
			// This starts as an empty list, so the method returns no keys when the service reports
			// no changes.
			IEnumerable<MultiKeyValue> changes = new List<MultiKeyValue>();

			// Every change kind the query exposes is turned on, so any kind of profile change
			// marks the account as changed.
			var query = new UserProfileChangeQuery()
			            	{
			            		Add = true,
			            		Delete = true,
			            		Update = true,
			            		UserProfile = true,
			            		Anniversary = true,
			            		Colleague = true,
			            		DistributionListMembership = true,
			            		MultiValueProperty = true,
			            		PersonalizationSite = true,
			            		QuickLink = true,
			            		SingleValueProperty = true,
			            		SiteMembership = true,
			            		UpdateMetadata = true,
			            		WebLog = true
			            	};
			var currentChangeToken = communicator.GetCurrentChangeToken();
			UserProfileChangeData[] userProfileChangeData = communicator.GetChanges(lastChangeToken, query).Changes;

			if (userProfileChangeData.Count() > 0)
			{
				// Distinct collapses repeated accounts; for example, three changes to one account
				// yield one key, if MultiKeyValue compares by value.
				changes =
					userProfileChangeData
						.Select(change => new MultiKeyValue((StringValue)change.UserAccountName))
						.Distinct()
						.ToList();
			}

			// The token is read before the changes, so changes made between the two calls are
			// polled again on the next run.
			changeState.SetValue(LastChangeTokenName, currentChangeToken);

			return changes;
		}

		/// <summary>
		/// Saves the entity.
		/// </summary>
		/// <param name="entity">The entity.</param>
		public override void SaveEntity(IConnectorEntity entity)
		{
			// A single save gets its own communicator, while SaveEntities shares one across the
			// batch.
			SaveEntity(entity, GetCommunicator());
		}

		/// <summary>
		/// Saves the entities.
		/// </summary>
		/// <param name="entities">The entities.</param>
		public override void SaveEntities(IEnumerable<IConnectorEntity> entities)
		{
			if (entities == null)
				throw new ArgumentNullException("entities");

			// One communicator is created here and reused for every entity in the batch.
			ISharePointUserProfileCommunicator communicator = GetCommunicator();

			entities.Visit(entity => SaveEntity(entity, communicator));
		}

		/// <summary>
		/// Gets the entity.
		/// </summary>
		/// <param name="entityId">The entity id.</param>
		/// <returns></returns>
		public override IConnectorEntity GetEntity(MultiKeyValue entityId)
		{
			// This reuses the batch path; First throws if that path yields nothing.
			return GetEntities(new[] { entityId }).First();
		}

		/// <summary>
		/// Gets the entities.
		/// </summary>
		/// <param name="entityIds">The entity ids.</param>
		/// <returns></returns>
		public override IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue> entityIds)
		{
			ISharePointUserProfileCommunicator communicator = GetCommunicator();

			// The sequence is lazy, so each profile is fetched only when the caller enumerates the
			// result. The first key value is read as the user name.
			IEnumerable<IConnectorEntity> csEntries =
				entityIds
					.Select(entityId => new { entityId, profile = communicator.GetUserProfileByUserName((string)(StringValue)entityId.KeyValues[0]) })
					.Select(x => ConvertCsEntryFromPropertyData(x.profile));

			return csEntries;
		}

		/// <summary>
		/// Gets all the entities.
		/// </summary>
		/// <param name="storedValueState">State of the stored value.</param>
		/// <returns></returns>
		public override IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState)
		{
			if (storedValueState == null)
				throw new ArgumentNullException("storedValueState");

			ISharePointUserProfileCommunicator communicator = GetCommunicator();
			// The Select is lazy; the profiles are converted only when the caller enumerates them.
			IEnumerable<IConnectorEntity> csEntries = communicator.GetAllUserProfiles().Select(ConvertCsEntryFromPropertyData);
			// The token is stored straight away, before the caller enumerates the profiles, so the
			// next PollChanges starts from this point.
			storedValueState.SetValue(LastChangeTokenName, communicator.GetCurrentChangeToken());
			return csEntries;
		}

		/// <summary>
		/// Creates a new user profile in SharePoint.
		/// </summary>
		/// <param name="csentry">The csentry.</param>
		/// <param name="userProfileCommunicator">The user profile communicator.</param>
		private void AddEntry(IConnectorEntity csentry, ISharePointUserProfileCommunicator userProfileCommunicator)
		{
			IUserProfileName userProfileName = GetUserProfileNameFromEntity(csentry);

			// Create it
			string profileName = UserProfileToNameAdapter.Transform(userProfileName);

			// The property set returned for the new profile serves as the original data, so
			// properties the entity lacks are sent as cleared values.
			IPropertyData[] newProfileData = userProfileCommunicator.AddProfile(profileName);

			IPropertyData[] propertyDataArray = ConvertCsEntryToPropertyData(csentry, newProfileData);

			userProfileCommunicator.UpdateProfile(profileName, propertyDataArray);
		}

		/// <summary>
		/// Replaces an entry.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <param name="communicator">The communicator.</param>
		private void ReplaceEntry(IConnectorEntity entity, ISharePointUserProfileCommunicator communicator)
		{
			if (entity == null)
				throw new ArgumentNullException("entity");

			IUserProfileName userProfileName = GetUserProfileNameFromEntity(entity);

			string profileName = UserProfileToNameAdapter.Transform(userProfileName);

			// The current profile is read first so the conversion can merge it with the entity's
			// values and clear properties the entity no longer has.
			IEnumerable<IPropertyData> userData = communicator.GetUserProfileByUserName(profileName);

			IPropertyData[] propertyData = ConvertCsEntryToPropertyData(entity, userData);

			communicator.UpdateProfile(profileName, propertyData);
		}

		/// <summary>
		/// Converts from an entity to PropertyData.
		/// </summary>
		/// <param name="csentry">The csentry.</param>
		/// <param name="originalData">The original data.</param>
		/// <returns></returns>
		private IPropertyData[] ConvertCsEntryToPropertyData(IConnectorEntity csentry, IEnumerable<IPropertyData> originalData)
		{
			if (csentry == null)
				throw new ArgumentNullException("csentry");

			if (originalData == null)
				throw new ArgumentNullException("originalData");

			// This adapter gives the dictionary key for both the original and the new properties.
			// ToDictionary throws if two properties share a name.
			var propertyDataNameAdapter = new PropertyDataNameAdapter();

			// create an index of the original data
			IDictionary<string, IPropertyData> originalPropertyData = originalData.ToDictionary(propertyDataNameAdapter.Transform);

            // Each entity attribute becomes one property marked as changed. The entity key
            // "UserProfileGUID" is renamed to the profile name "UserProfile_GUID".
            IEnumerable<UserPropertyData> convertedUserProfile = csentry.Select(valueEntry => new { valueEntry, valueKey = valueEntry.Key.ToString() }).Select(x => new UserPropertyData
			{
                Name = ( x.valueKey == "UserProfileGUID" ) ? "UserProfile_GUID" : x.valueKey,
				ValueData = ConvertAttributeToValues(x.valueEntry),
				IsValueChanged = true
			});
			IDictionary<string, IPropertyData> newPropertyData = convertedUserProfile.Cast<IPropertyData>().ToDictionary(propertyDataNameAdapter.Transform);

			// should always ignore the UserProfile_GUID field
			newPropertyData.Where(item => item.Key != "UserProfile_GUID").Visit(item => originalPropertyData[item.Key] = item.Value);

			// Original properties that are absent from the entity, apart from the GUID, are
			// selected for clearing. For example, original {A, B, C} and entity {A} select B and
			// C.
			IEnumerable<KeyValuePair<string, IPropertyData>> deletedPropertyData = originalPropertyData.Select(item => new { item, oldDataKey = item.Key }).Where(x => x.oldDataKey != "UserProfile_GUID").Where(x => !newPropertyData.ContainsKey(x.oldDataKey)).Select(x => x.item);
			deletedPropertyData.Visit(item =>
			                          	{
			                          		// The original property objects are changed in place:
			                          		// marked changed and given an empty value array, which
			                          		// clears them in the update.
			                          		IPropertyData existingData = item.Value;
			                          		existingData.IsValueChanged = true;
			                          		existingData.ValueData = new UserValueData[] {};
			                          	});

			// Should ignore the unnecesary field.
			originalPropertyData.Remove("UserProfile_GUID");

			// The result holds every original property: overwritten where the entity has a value,
			// cleared where it has none. The GUID is never included.
			IPropertyData[] propertyDataArray = originalPropertyData.Values.ToArray();

			return propertyDataArray;
		}

		/// <summary>
		/// The LINQ query below sets each property's Name to the schema spelling, such as
		/// "UserProfileGUID", before calling CreateValueTypeFromProfileData. That method looks up
		/// the schema by data.Name, so the rename must happen first. Properties not in the schema,
		/// and those with no values, are left out of the entity.
		/// </summary>
		private IConnectorEntity ConvertCsEntryFromPropertyData(IEnumerable<IPropertyData> profile)
		{
			if (profile == null)
				throw new ArgumentNullException("profile");

			var convertedEntity = new ConnectorEntity();

			// Set up the convertedEntity from the attributeTable
			IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, IValue>> entityProperties = from items in profile
																								let key = items.Name = items.Name == "UserProfile_GUID" ? "UserProfileGUID" : items.Name
																								where Schema.ContainsKey((GroupedNameValueCollectionKey)key)
																								let value = CreateValueTypeFromProfileData(items)
																								where value != null
																								select new KeyValuePair<GroupedNameValueCollectionKey, IValue>((GroupedNameValueCollectionKey)key, value);
			entityProperties.Visit(item => convertedEntity.SetValue(item.Key, item.Value));

			return convertedEntity;
		}

		/// <summary>
		/// The schema field decides how the value is converted and which validator builds the
		/// result.
		/// </summary>
		private IValue CreateValueTypeFromProfileData(IPropertyData data)
		{
			IEntitySchemaFieldDefinition field = Schema[(GroupedNameValueCollectionKey)data.Name];
			// By default the raw value passes through; distinguished-name types, including code
			// 143, instead map an account name to a distinguished name.
			Func<IValueData, object> valueDataConversionMethod = valueData => valueData.Value;
			ValueType valueType = field.ValueType;
			IEntitySchemaValidator validator = field.Validator;

			if (valueType == ValueType.DistinguishedName || (int)valueType == 143)
				valueDataConversionMethod = valueData => (object)AccountNameToDistinguishedNameAdapter.Transform(valueData.Value.ToString());

			IEnumerable<IValueData> values = data.ValueData;

			// String values are HTML-decoded twice, so a value stored as "&amp;amp;" comes back as
			// "&".
			if (valueType == ValueType.String || (int)valueType == 130)
				values = values.Select(
					x =>
					new UserValueData
						{
							Value = HttpUtility.HtmlDecode(HttpUtility.HtmlDecode((string)x.Value))
						});

			// An empty value list returns null, so the caller skips the property instead of
			// setting an empty value.
			if (values.Count() > 0)
			{
				// A single-valued field takes only the first value; any further values are
				// dropped.
				if (!field.MultiValued)
				{
					return validator.CreateValue(valueDataConversionMethod(values.First()));
				}

				// A multi-valued field passes the validator a lazy sequence of the converted
				// values.
				return validator.CreateValue(values.Select(item => valueDataConversionMethod(item)));
			}

			return null;
		}

		/// <summary>
		/// Converts from an attribute value to UserProfile value.
		/// </summary>
		/// <param name="attributeValue">The attributeValue.</param>
		/// <param name="fieldType">Type of the field.</param>
		/// <returns></returns>
		private UserValueData ConvertAttributeValueToValue(IValue attributeValue, string fieldType)
		{
			var valueData = new UserValueData();

			// The switch chooses how one entity value becomes a profile value; unlisted types fall
			// through to the string branch.
			switch (attributeValue.ValueType)
			{
				case ValueType.Boolean:
					valueData.Value = ((BooleanValue)attributeValue).Value;
					break;
				case ValueType.Integer:
					valueData.Value = ((IntegerValue)attributeValue).Value;
					break;
				case ValueType.DistinguishedName:
					// A distinguished name is turned back into a profile name string, the reverse
					// of the account-name mapping used on reads.
					DistinguishedName dnValue = ((DistinguishedNameValue)attributeValue).Value;
					IUserProfileName userProfileName = ReferenceValueToUserProfileNameAdapter.Transform(dnValue);
					valueData.Value = UserProfileToNameAdapter.Transform(userProfileName);
					break;
				case ValueType.Binary:
					valueData.Value = ((BinaryValue)attributeValue).Value;
					break;
				case ValueType.String:
				default:
					// For the profile's date types, the string form is parsed with XmlConvert in
					// round-trip mode, keeping its time-zone kind; other strings are sent as they
					// are.
					if (fieldType == "datetime" || fieldType == "date" || fieldType == "datenoyear")
						valueData.Value = XmlConvert.ToDateTime(attributeValue.ToString(), XmlDateTimeSerializationMode.RoundtripKind);
					else
						valueData.Value = attributeValue.ToString();

					break;
			}

			return valueData;
		}

		/// <summary>
		/// Converts from an attribute to values.
		/// </summary>
		/// <param name="attribute">The attribute.</param>
		/// <returns></returns>
		private IValueData[] ConvertAttributeToValues(KeyValuePair<GroupedNameValueCollectionKey, IValue> attribute)
		{
			// The name is switched to the profile spelling before lookup; a name missing from the
			// profile schema makes the indexer throw KeyNotFoundException.
			string name = attribute.Key.ToString() == "UserProfileGUID" ? "UserProfile_GUID" : attribute.Key.ToString();

			string fieldType = _ProfileTypes[name];

			IValue value = attribute.Value;
			ValueType valueType = value.ValueType;

			switch ((int)valueType)
			{
				// Code 130 is handled as a multi-valued string: each element is converted on its
				// own against the field's type.
				case 130:
					var valData = (MultiValue<StringValue>)value;

					IEnumerable<UserValueData> stringData = valData.Value.Select(stringValue => ConvertAttributeValueToValue(stringValue, fieldType));
					return stringData.ToArray();
				// Code 143 is handled as a multi-valued distinguished name, with each element
				// mapped to a profile name.
				case 143:
					var dnData = (MultiValue<DistinguishedNameValue>)value;

					IEnumerable<UserValueData> dnValueData = dnData.Value.Select(stringValue => ConvertAttributeValueToValue(stringValue, fieldType));
					return dnValueData.ToArray();
				// Any other value becomes a one-element array.
				default:
					return new IValueData[] { ConvertAttributeValueToValue(value, fieldType) };
			}
		}

		/// <summary>
		/// Constructs a new Communicator instance.
		/// </summary>
		/// <returns></returns>
		private ISharePointUserProfileCommunicator GetCommunicator()
		{
			// A new factory and communicator are made on every call; nothing is cached, so each
			// public operation builds its own.
			var factory = new SharePointUserProfileCommunicatorFactory();
			var communicator = factory.CreateComponent(_CommunicatorFactoryInformation);
			return communicator;
		}
	}
}
