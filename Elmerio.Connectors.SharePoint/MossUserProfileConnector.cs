/*
 * Connects an identity store to a SharePoint user profile service. It turns each profile's
 * property list into a connector entity keyed by the schema, and turns entities back into property
 * lists. Every operation gets its communicator from GetCommunicator, which picks one of the
 * agent's two communicators based on the connector information. Writes go through AddEntry or
 * ReplaceEntry: each takes a profile's current properties, merges the entity's values into them
 * and sends the whole set in one update. Full reads and change polls store the current change
 * token under LastChangeTokenName, so the next poll starts from that token.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Web;
using System.Xml;
using Elmerio.Communicators;
using Elmerio.Communicators.UserProfileChangeService;
using Elmerio.Communicators.UserProfileService;
using Elmerio.Connectors;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using ZenmeDor.StoredValues;


namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Profile field types are fetched from SharePoint once, on the first value conversion, and
	/// kept for the life of the instance.
	/// </summary>
	public class MossUserProfileConnector : SharePointUserProfileConnectorBase
	{
		/// <summary>
		/// Supplies both the default and the bulk transfer communicators; GetCommunicator reads one
		/// of them on every call.
		/// </summary>
		private readonly Moss2007Agent _Agent;
		private readonly IMoss2007UserProfileConnectorInformation _ConnectorInformation;
		/// <summary>
		/// Maps SharePoint property names to type strings such as "datetime". It stays empty until
		/// the first attribute conversion fills it from the schema, and it is not refreshed after
		/// that.
		/// </summary>
		private readonly Dictionary<string, string> _ProfileTypes;

		/// <summary>
		/// Only the connector information is checked for null, and the case change mode is fixed at
		/// None for this connector.
		/// </summary>
		public MossUserProfileConnector(Guid connectorId, IEntitySchema schema, string name, IMoss2007UserProfileConnectorInformation connectorInformation, IConnectorEntityPartitionContextFactory contextFactory, Moss2007Agent agent) : base(connectorId, schema, name, contextFactory, CaseChange.None)
		{
			if (connectorInformation == null) throw new ArgumentNullException("connectorInformation");

			_ConnectorInformation = connectorInformation;

			_Agent = agent;

			_ProfileTypes = new Dictionary<string, string>();
		}


		#region Overrides of AgentConnectorBase

		/// <summary>
		/// Each entity is added on its own, so one failure is recorded in the results and the
		/// remaining entities are still tried. One communicator serves the whole batch.
		/// </summary>
		public override void AddEntities(IEnumerable<IConnectorEntity> entities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			if (entities == null) throw new ArgumentNullException("entities");

			var userProfileCommunicator = GetCommunicator();

			foreach (var entity in entities)
			{
				try
				{
					AddEntry(entity, userProfileCommunicator);
				}
				catch (Exception ex)
				{
					results.SetFailed(entity, ex);
				}
			}
		}


		/// <summary>
		/// Unlike the batch form, a failure to obtain the communicator is also caught here and
		/// recorded against the entity.
		/// </summary>
		public override void AddEntity(IConnectorEntity entity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			try
			{
				var userProfileCommunicator = GetCommunicator();

				AddEntry(entity, userProfileCommunicator);
			}
			catch (Exception ex)
			{
				results.SetFailed(entity, ex);
			}
		}


		/// <summary>
		/// Deletes every profile the service returns, not only profiles this connector created.
		/// </summary>
		public override void DeleteAllEntities()
		{
			var communicator = GetCommunicator();
			var communicatorProfiles = communicator.GetAllUserProfiles(_ConnectorInformation);
			// Profiles are deleted by the value of their AccountName property.
			var userProfileData = communicatorProfiles.Select(profile => (string)profile.First(property => property.Name == "AccountName").ValueData.First().Value);

			// Visit drives the lazy Select, so each profile's account name is read just before
			// that profile is deleted.
			userProfileData.Visit(communicator.DeleteProfile);
		}

		#endregion


		#region Overrides of EntityStoreBase<GroupedNameValueCollectionKey,ConnectorEntity,IConnectorEntity>

		/// <summary>
		/// The first key value of each id is treated as a distinguished name. It passes through the
		/// two adapters to become the profile name string that DeleteProfile takes.
		/// </summary>
		public override void DeleteEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
		{
			if (entityIds == null) throw new ArgumentNullException("entityIds");

			var communicator = GetCommunicator();

			var userProfileData = entityIds.Select(entityId => new {key = entityId, userProfileDn = (DistinguishedNameValue) entityId.KeyValues[0]}).Select(x => new {x, userProfileDnValue = ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName) x.userProfileDn)}).Select(x => UserProfileToNameAdapter.Transform(x.userProfileDnValue));

			userProfileData.Visit(communicator.DeleteProfile);
		}


		/// <summary>
		/// Wraps the single id in an array and uses the batch path.
		/// </summary>
		public override void DeleteEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
		{
			DeleteEntities(new[] {entityId}, results);
		}


		/// <summary>
		/// The change token is stored at once, but the profiles are converted only when the caller
		/// enumerates the returned sequence.
		/// </summary>
		public override IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState, CancellationToken cancellationToken)
		{
			if (storedValueState == null) throw new ArgumentNullException("storedValueState");

			var communicator = GetCommunicator();
			var profiles = communicator.GetAllUserProfiles(_ConnectorInformation).Select(ConvertConnectorEntityFromPropertyData);
			// Saving the current token here means the next PollIdChanges reports only changes made
			// after this full read.
			storedValueState.SetValue(LastChangeTokenName, communicator.GetCurrentChangeToken());

			return profiles;
		}


		/// <summary>
		/// Both the lookup and the conversion are deferred: each profile is fetched by account name
		/// only when the result is enumerated.
		/// </summary>
		public override IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, CancellationToken cancellationToken)
		{
			var communicator = GetCommunicator();
			var profile = entityIds.Select(entityId => new {key = entityId, profile = communicator.GetUserProfileByUserName(GetAccountNameFromKey(entityId))}).Select(x => ConvertConnectorEntityFromPropertyData(x.profile));

			return profile;
		}


		/// <summary>
		/// First throws if the lookup yields no entity.
		/// </summary>
		public override IConnectorEntity GetEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId)
		{
			return GetEntities(new[] {entityId}, CancellationToken.None).First();
		}


		/// <summary>
		/// Both keys become profile name strings the same way DeleteEntities builds them.
		/// SharePoint is then asked to migrate the old profile to the new name.
		/// </summary>
		public override void ModifyAnchor(MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey)
		{
			var oldUserProfile = UserProfileToNameAdapter.Transform(ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName) (DistinguishedNameValue) oldKey.KeyValues[0]));
			var newUserProfile = UserProfileToNameAdapter.Transform(ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName) (DistinguishedNameValue) newKey.KeyValues[0]));

			// This check runs before any communicator is obtained.
			SharePointUtilities.PreventSelfMigration(oldUserProfile, newUserProfile);

			var communicator = GetCommunicator();
			communicator.MigrateProfile(oldUserProfile, newUserProfile, _ConnectorInformation);
		}


		public override IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> PollIdChanges(IStoredValueCollection changeState, CancellationToken cancellationToken)
		{
			var communicator = GetCommunicator();
			// This token was stored by GetAllEntities or by the previous poll.
			var lastChangeToken = changeState.GetValue<string>(LastChangeTokenName);

			var userProfileKeys = new List<MultiKeyValue<GroupedNameValueCollectionKey>>();

			// Every change category is requested, including colleagues, weblogs and site
			// membership, so any kind of change to a profile yields its account name.
			var query = new UserProfileChangeQuery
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
			var changeSet = communicator.GetChanges(lastChangeToken, query);
			var resultantChanges = changeSet.Changes;

			// When there are no changes, the empty list created above is returned and the token
			// still advances.
			if (resultantChanges.Any())
			{
				// Several changes to one account collapse to one key, since only the account name
				// is returned; it is keyed as the schema types the account name.
				userProfileKeys = resultantChanges.Select(change => new MultiKeyValue<GroupedNameValueCollectionKey>(new[] {(GroupedNameValueCollectionKey) "AccountName"}, new[] {IsAccountNameDn ? (IValue) (DistinguishedNameValue) AccountNameToDistinguishedNameAdapter.Transform(change.UserAccountName) : (StringValue) change.UserAccountName})).Distinct().ToList();
			}

			// The token is read before the changes, so changes made between the two calls are
			// polled again on the next run.
			changeState.SetValue(LastChangeTokenName, currentChangeToken);

			return userProfileKeys;
		}


		/// <summary>
		/// Failures are recorded per entity, as in AddEntities. originalEntities is not consulted,
		/// because ReplaceEntry reads the current profile from SharePoint instead.
		/// </summary>
		public override void UpdateEntities(IEnumerable<IConnectorEntity> entities, IEnumerable<IEntity> originalEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			if (entities == null) throw new ArgumentNullException("entities");

			var userProfileCommunicator = GetCommunicator();

			foreach (var entity in entities)
			{
				try
				{
					ReplaceEntry(entity, userProfileCommunicator);
				}
				catch (Exception ex)
				{
					results.SetFailed(entity, ex);
				}
			}
		}


		public override void UpdateEntity(IConnectorEntity entity, IEntity originalEntity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			try
			{
				var communicator = GetCommunicator();

				ReplaceEntry(entity, communicator);
			}
			catch (Exception ex)
			{
				results.SetFailed(entity, ex);
			}
		}


		#endregion


		/// <summary>
		/// Returns the same property definitions from which PopulateSchemaTypesFromSharePoint reads
		/// names and types.
		/// </summary>
		public IEnumerable<PropertyInfo> GetSchema()
		{
			using (var communicator = GetCommunicator())
			{
				return communicator.GetUserProfileSchema();
			}
		}


		/// <summary>
		/// Creates the profile first, then merges the entity into the property list that AddProfile
		/// returns. Properties the entity lacks are therefore sent as cleared.
		/// </summary>
		private void AddEntry(IConnectorEntity entity, ISharePointUserProfileCommunicator userProfileCommunicator)
		{
			var profileName = GetUserProfileNameFromEntity(entity);
			var profileNameString = UserProfileToNameAdapter.Transform(profileName);
			var additionData = userProfileCommunicator.AddProfile(profileNameString);
			var updateData = ConvertConnectorEntityToPropertyData(entity, additionData);
			userProfileCommunicator.UpdateProfile(profileNameString, updateData);
		}


		/// <summary>
		/// Produces the value array SharePoint expects: one element per item for multi-valued
		/// strings and references, and a single element for everything else.
		/// </summary>
		private IValueData[] ConvertAttributeToValues(KeyValuePair<GroupedNameValueCollectionKey, IValue> attribute)
		{
			// Filled on first use; an empty schema leaves the map empty, so it would be fetched
			// again on the next call.
			if (!_ProfileTypes.Any()) PopulateSchemaTypesFromSharePoint();

			// The entity names this attribute UserProfileGUID, while SharePoint calls it
			// UserProfile_GUID.
			var normalizedKeyString = attribute.Key.ToString() == "UserProfileGUID" ? "UserProfile_GUID" : attribute.Key.ToString();

			// A name missing from the SharePoint schema throws KeyNotFoundException, which the add
			// and update methods record as that entity's failure.
			var fieldType = _ProfileTypes[normalizedKeyString];

			IValueData[] values;

			switch (attribute.Value.ValueType)
			{
				case ZenmeDor.ValueType.MultiValueString:
					var stringValue = (MultiValue<StringValue>) attribute.Value;
					var stringValueEnumerable = stringValue.Value.Select(stringValue1 => ConvertAttributeValueToValue(stringValue1, fieldType));
					values = stringValueEnumerable.ToArray();
					break;
				case ZenmeDor.ValueType.MultiValueReferenceType:
					var distinguishedNameValue = (MultiValue<DistinguishedNameValue>) attribute.Value;
					var distinguishedNameValueEnumerable = distinguishedNameValue.Value.Select(stringValue1 => ConvertAttributeValueToValue(stringValue1, fieldType));
					values = distinguishedNameValueEnumerable.ToArray();
					break;
				default:
					values = new IValueData[] {ConvertAttributeValueToValue(attribute.Value, fieldType)};
					break;
			}

			return values;
		}


		/// <summary>
		/// The CLR value depends on the attribute's own value type; only strings and unlisted types
		/// use fieldType.
		/// </summary>
		private UserValueData ConvertAttributeValueToValue(IValue attributeValue, string fieldType)
		{
			var data = new UserValueData();

			switch (attributeValue.ValueType)
			{
				case ZenmeDor.ValueType.Boolean:
					data.Value = ((BooleanValue) attributeValue).Value;
					break;
				case ZenmeDor.ValueType.Integer:
					data.Value = ((IntegerValue) attributeValue).Value;
					break;
				// A reference is turned back into the profile name string, the reverse of the
				// mapping applied when reading.
				case ZenmeDor.ValueType.ReferenceType:
					var accountName = ((DistinguishedNameValue) attributeValue).Value;
					var profileName = ReferenceValueToUserProfileNameAdapter.Transform(accountName);
					data.Value = UserProfileToNameAdapter.Transform(profileName);
					break;
				case ZenmeDor.ValueType.Binary:
					data.Value = ((BinaryValue) attributeValue).Value;
					break;
				case ZenmeDor.ValueType.String:
				default:
					// Date types must hold XML date text. For example, "2010-05-01T00:00:00Z"
					// parses to a UTC DateTime, because RoundtripKind keeps the kind the text
					// states.
					if (fieldType == "datetime" || fieldType == "date" || fieldType == "datenoyear")
					{
						data.Value = XmlConvert.ToDateTime(attributeValue.ToString(CultureInfo.InvariantCulture), XmlDateTimeSerializationMode.RoundtripKind);
					}
					else
					{
						data.Value = attributeValue.ToString(CultureInfo.InvariantCulture);
					}
					break;
			}

			return data;
		}


		/// <summary>
		/// Keeps only the properties whose names exist in the connector schema, and drops those
		/// that produce no value.
		/// </summary>
		private IConnectorEntity ConvertConnectorEntityFromPropertyData(IEnumerable<IPropertyData> profile)
		{
			if (profile == null) throw new ArgumentNullException("profile");

			var convertedEntity = new ConnectorEntity();

			// The assignment inside this projection also renames the property object itself, from
			// UserProfile_GUID to UserProfileGUID.
			var userProperties = profile.Select(items => new
				{
					items,
					key = items.Name = items.Name == "UserProfile_GUID" ? "UserProfileGUID" : items.Name
				}).Where(x => Schema.ContainsKey(x.key)).Select(x => new
					{
						x,
						value = CreateValueTypeFromProfileData(x.items)
					}).Where(x => x.value != null).Select(x => new KeyValuePair<GroupedNameValueCollectionKey, IValue>(x.x.key, x.value));

			userProperties.Visit(item => convertedEntity.SetValue(item.Key, item.Value));

			return convertedEntity;
		}


		/// <summary>
		/// Example: if the profile holds A, B and UserProfile_GUID and the entity carries only A,
		/// then A is replaced, B is sent with no values, and the GUID is left out.
		/// </summary>
		private IPropertyData[] ConvertConnectorEntityToPropertyData(IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, IValue>> connectorEntity, IEnumerable<IPropertyData> originalData)
		{
			if (connectorEntity == null) throw new ArgumentNullException("connectorEntity");
			if (originalData == null) throw new ArgumentNullException("originalData");

			// ToDictionary throws if two current properties share a name.
			var originalPropertyData = originalData.ToDictionary(data => data.Name);

			var updatedProperties = connectorEntity
				.Select(valueEntry => new
				{
					valueEntry,
					valueKey = valueEntry.Key.ToString()
				}).Select(x => new UserPropertyData
				{
					// Convert GUID back to original name
					Name = x.valueKey == "UserProfileGUID" ? "UserProfile_GUID" : x.valueKey,
					ValueData = ConvertAttributeToValues(x.valueEntry),
					IsValueChanged = true
				});


			// Entity keys are unique, so this dictionary holds one entry per attribute.
			var newPropertyData = updatedProperties.Cast<IPropertyData>().ToDictionary(data => data.Name);

			// The GUID is never overwritten from the entity; it is removed from the result further
			// down.
			newPropertyData
				.Where(item => item.Key != "UserProfile_GUID")
				.Visit(item => originalPropertyData[item.Key] = item.Value);

			// Properties the entity does not carry are the ones to clear.
			var itemsToRemove = originalPropertyData
				.Select(item => new
				{
					item,
					oldDataKey = item.Key
				})
				.Where(x => x.oldDataKey != "UserProfile_GUID")
				.Where(x => !newPropertyData.ContainsKey(x.oldDataKey))
				.Select(x => x.item);

			itemsToRemove.Visit(item =>
			{
				var propertyData = item.Value;
				// Marking the property as changed with an empty value array makes the update clear
				// it in SharePoint.
				propertyData.IsValueChanged = true;
				propertyData.ValueData = Enumerable.Empty<IValueData>().ToArray();
			});

			// Don't send GUID back to SharePoint.
			originalPropertyData.Remove("UserProfile_GUID");

			var enumerableOfNewPropertyData = originalPropertyData.Values;
			var updateData = enumerableOfNewPropertyData.ToArray();
			return updateData;
		}


		/// <summary>
		/// Converts one property using the schema entry of the same name. Reference types are
		/// mapped from account names to distinguished names. Returns null when the property has no
		/// values, and the caller skips such properties.
		/// </summary>
		private IValue CreateValueTypeFromProfileData(IPropertyData data)
		{
			var schemaItem = Schema[data.Name];
			Func<IValueData, object> valueDataConversionMethod = valueData => valueData.Value;

			var valueType = schemaItem.ValueType;
			var validator = schemaItem.Validator;
			if (valueType == ZenmeDor.ValueType.ReferenceType || valueType == ZenmeDor.ValueType.MultiValueReferenceType)
			{
				valueDataConversionMethod = valueData => AccountNameToDistinguishedNameAdapter.Transform(valueData.Value.ToString());
			}

			var valueDataArray = data.ValueData;

			if (valueType == ZenmeDor.ValueType.String || valueType == ZenmeDor.ValueType.MultiValueString)
			{
				// String values are HTML-decoded twice, so text stored as "&amp;amp;" comes back
				// as "&".
				valueDataArray = valueDataArray.Select(x => (IValueData) new UserValueData {Value = HttpUtility.HtmlDecode(HttpUtility.HtmlDecode((string) x.Value))}).ToArray();
			}

			// A single-valued schema item takes only the first value; any further values are
			// ignored.
			if (valueDataArray.Any())
			{
				var value = schemaItem.MultiValued
					? validator.CreateValue(valueDataArray.Select(item => valueDataConversionMethod(item)))
					: validator.CreateValue(valueDataConversionMethod(valueDataArray.First()));

				return value;
			}

			return null;
		}


		/// <summary>
		/// Evaluated on every call, so each operation follows the connector information's current
		/// CommunicatorType.
		/// </summary>
		private ISharePointUserProfileCommunicator GetCommunicator()
		{
			return _ConnectorInformation.CommunicatorType == Moss2007CommunicatorType.Default
				? _Agent.UserProfileCommunicator
				: _Agent.UserProfileBulkTransferCommunicator;
		}


		/// <summary>
		/// If a name repeats in the schema, the later entry overwrites the earlier one.
		/// </summary>
		private void PopulateSchemaTypesFromSharePoint()
		{
			var communicator = GetCommunicator();
			var validTypes = communicator.GetUserProfileSchema();

			foreach (var item in validTypes)
			{
				var name = item.Name;
				var type = item.Type;

				_ProfileTypes[name] = type;
			}
		}


		/// <summary>
		/// Reads the live profile so that properties absent from the entity can be cleared.
		/// Failures in the read, the conversion or the update propagate to the caller, which
		/// records them.
		/// </summary>
		private void ReplaceEntry(IConnectorEntity entity, ISharePointUserProfileCommunicator communicator)
		{
			if (entity == null) throw new ArgumentNullException("entity");

			var profileName = GetUserProfileNameFromEntity(entity);
			var profileNameString = UserProfileToNameAdapter.Transform(profileName);
			var existingProfileData = communicator.GetUserProfileByUserName(profileNameString);
			var updateProfileData = ConvertConnectorEntityToPropertyData(entity, existingProfileData);

			communicator.UpdateProfile(profileNameString, updateProfileData);
		}
	}
}
