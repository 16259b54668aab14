/*
 * Connects identity-broker entities to a SharePoint 2010 user profile service over WCF, converting
 * between connector entities and arrays of profile property data. Every public operation fetches
 * an agent by the stored agent id and runs its channel work through that agent, passing the shared
 * communicator factory and the configured object-graph limit. Reads keep only schema fields and
 * turn stored values back into typed values. Writes convert entity values using a profile type map
 * that is filled from the remote schema on the first write. Change polling and full reads share a
 * change token kept in the caller's stored value collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using Elmerio.Communicators;
using Elmerio.Communicators.UserProfileManager;
using Elmerio.Connectors;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Communicator;
using ZenmeDor.IO;
using ZenmeDor.StoredValues;
using Elmerio.IdentityBroker;
using ValueType = ZenmeDor.ValueType;
using System.ServiceModel;

namespace Elmerio.Product.IdentityBroker
{
	public class SharePoint2010UserProfileConnector : SharePointUserProfileConnectorBase
	{
		readonly Guid _AgentId;
		readonly IAgentRepository _AgentRepository;
		readonly WcfCommunicatorFactory<ISharePoint2010UserProfileService> _CommunicatorFactory;
		readonly ISharePoint2010UserProfileConnectorInformation _ConnectorInformation;
		/// <summary>
		/// Maps remote profile property names to their type strings; it stays empty until the first
		/// write calls PopulateProfileTypes, and it is never cleared afterwards.
		/// </summary>
		readonly Dictionary<String, String> _ProfileTypes;
		/// <summary>
		/// Value names taken from the schema's keys, captured once at construction and passed
		/// unchanged to every AddProfile and UpdateProfile call.
		/// </summary>
		readonly String[] _SchemaValueNames;

		public SharePoint2010UserProfileConnector(ISharePoint2010UserProfileConnectorInformation connectorInformation, Guid connectorId, IEntitySchema schema, String name, IConnectorEntityPartitionContextFactory contextFactory, IAgentRepository agentRepository, Guid agentId)
			: base(connectorId, schema, name, contextFactory, connectorInformation.DomainNameCaseChange)
		{
			if (connectorInformation == null) throw new ArgumentNullException("connectorInformation");
			if (agentRepository == null) throw new ArgumentNullException("agentRepository");
			_ConnectorInformation = connectorInformation;
			_AgentRepository = agentRepository;
			_AgentId = agentId;
			_ProfileTypes = new Dictionary<String, String>();
			
			var schemaValueNames = new List<String>();
			Schema.Keys.Visit(key => schemaValueNames.Add(key.ValueName));
			_SchemaValueNames = schemaValueNames.ToArray();

			_CommunicatorFactory = new WcfCommunicatorFactory<ISharePoint2010UserProfileService>();
		}

		/// <summary>
		/// All entities go through a single agent Execute call on one channel, with one AddProfile
		/// per entity, in enumeration order.
		/// </summary>
		public override void AddEntities(IEnumerable<IConnectorEntity> entities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			if (entities == null) throw new ArgumentNullException("entities");
			var agent = GetAgent();
			agent.Execute(_CommunicatorFactory,
			              channel => entities.Visit(entity => AddEntity(entity, channel)),
			              _ConnectorInformation.MaxItemsInObjectGraph);
		}

		/// <summary>
		/// Wraps the entity in a one-element array so single and batch adds share the same channel
		/// path.
		/// </summary>
		public override void AddEntity(IConnectorEntity entity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			AddEntities(new[] {entity}, results);
		}

		/// <summary>
		/// Removes profiles for the entities held in the local partition context, not for a list
		/// read from the service; the context is created and disposed inside the agent call.
		/// </summary>
		public override void DeleteAllEntities()
		{
			var agent = GetAgent();
			agent.Execute(_CommunicatorFactory,
			              channel =>
			              	{
			              		using (var context = ContextFactory.CreateComponent())
			              		{
			              			var entities = context.Entities;
			              			entities.Visit(entity =>
			              				{
			              					var accountName = GetAccountNameFromEntity(entity);
			              					channel.RemoveProfileByName(accountName);
			              				});
			              		}
			              	},
			              _ConnectorInformation.MaxItemsInObjectGraph);
		}

		/// <summary>
		/// ToArray converts every key to an account name before the agent runs, so the channel
		/// lambda only walks a fixed array of names.
		/// </summary>
		public override void DeleteEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
		{
			var agent = GetAgent();
			var accountNames = entityIds.Select(GetAccountNameFromKey).ToArray();
			agent.Execute(_CommunicatorFactory,
			              channel => accountNames.Visit(channel.RemoveProfileByName),
			              _ConnectorInformation.MaxItemsInObjectGraph);
		}

		public override void DeleteEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
		{
			if (entityId == null) throw new ArgumentNullException("entityId");
			DeleteEntities(new[] { entityId }, results);
		}

		/// <summary>
		/// ToArray forces the lazy pager to fetch every page inside the agent's Return, instead of
		/// deferring the channel calls until the caller enumerates.
		/// </summary>
		public override IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState, CancellationToken cancellationToken)
		{
			if (storedValueState == null) throw new ArgumentNullException("storedValueState");
			var agent = GetAgent();
			return agent.Return(_CommunicatorFactory,
			                    channel => GetAllEntities(channel, storedValueState).ToArray(),
			                    _ConnectorInformation.MaxItemsInObjectGraph);
		}

		public override IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, CancellationToken cancellationToken)
		{
			if (entityIds == null) throw new ArgumentNullException("entityIds");
			var agent = GetAgent();
			return agent.Return(_CommunicatorFactory,
			                    channel =>
			                    	{
			                    		var accountNames = entityIds.Select(GetAccountNameFromKey).ToArray();
			                    		return channel.GetProfilesByName(accountNames).Select(ConvertConnectorEntityFromPropertyData).ToArray();
			                    	},
			                    _ConnectorInformation.MaxItemsInObjectGraph);
		}

		/// <summary>
		/// Returns null when the service returns no profile for the key.
		/// </summary>
		public override IConnectorEntity GetEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId)
		{
			if (entityId == null) throw new ArgumentNullException("entityId");
			return GetEntities(new[] {entityId}, CancellationToken.None).FirstOrDefault();
		}

		/// <summary>
		/// Both keys are converted to account names and checked by PreventSelfMigration before any
		/// channel call. MigrateUserProfile is then called with an empty first argument and the
		/// configured SID history setting.
		/// </summary>
		public override void ModifyAnchor(MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey)
		{
			var agent = GetAgent();
			var oldAccountName = GetAccountNameFromKey(oldKey);
			var newAccountName = GetAccountNameFromKey(newKey);

			SharePointUtilities.PreventSelfMigration(oldAccountName, newAccountName);

			agent.Execute(_CommunicatorFactory,
			              channel =>
							  channel.MigrateUserProfile(String.Empty,
				                                           oldAccountName,
				                                           newAccountName,
				                                           _ConnectorInformation.EnforceSIDHistory),
			              _ConnectorInformation.MaxItemsInObjectGraph);
		}

		/// <summary>
		/// Returns the account keys changed since the stored token. When no token is stored, or the
		/// stored token equals the current one, it returns an empty array and skips the finally
		/// block, so a missing token stays missing until GetAllEntities records one.
		/// </summary>
		public override IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> PollIdChanges(IStoredValueCollection changeState, CancellationToken cancellationToken)
		{
			var agent = GetAgent();
			return agent.Return(_CommunicatorFactory,
			                    channel =>
			                    	{
			                    		var changeToken = changeState.GetValueOrDefault<String>(LastChangeTokenName);
			                    		var currentChangeToken = channel.GetCurrentChangeToken();
			                    		IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> returnValue;

			                    		// Example: stored token null gives an empty result and no
			                    		// token update; stored "A" with current "B" fetches
			                    		// changes since "A" and then stores "B".
			                    		if (currentChangeToken == changeToken || changeToken == null)
			                    			returnValue = new MultiKeyValue<GroupedNameValueCollectionKey>[0];
			                    		else
			                    			try
			                    			{
			                    				// The finally block stores the current token even
			                    				// when this fetch throws, so the next poll starts
			                    				// from the new token.
			                    				var keyValues = channel.GetChangedProfileNames(changeToken);

			                    				// Account names are converted to distinguished-name
			                    				// values when the account name is a DN, otherwise
			                    				// they are wrapped as plain string values under the
			                    				// same "AccountName" key.
			                    				if (IsAccountNameDn)
			                    				{
			                    					returnValue = keyValues.Select(AccountNameToDistinguishedNameAdapter.Transform)
			                    					                       .Select(accountDn => new MultiKeyValue<GroupedNameValueCollectionKey>(new[] {
			                    						                       (GroupedNameValueCollectionKey) "AccountName",
			                    					                       },
			                    					                                                                                             new[] {
			                    						                                                                                             (IValue) (DistinguishedNameValue) accountDn,
			                    					                                                                                             })
			                    					                       );
			                    				}
			                    				else
			                    					returnValue = keyValues.Select(accountDn => new MultiKeyValue<GroupedNameValueCollectionKey>(new[] {
			                    						(GroupedNameValueCollectionKey) "AccountName",
			                    					},
			                    					                                                                                          new[] {
			                    						                                                                                          (IValue) (StringValue) accountDn,
			                    					                                                                                          })
			                    						);
			                    			}
			                    			finally
			                    			{
			                    				changeState.SetValue(LastChangeTokenName, currentChangeToken);
			                    			}

			                    		return returnValue;
			                    	}, _ConnectorInformation.MaxItemsInObjectGraph);
		}

		/// <summary>
		/// Mirrors AddEntities; originalEntities is not read, and each entity is sent as a full
		/// UpdateProfile on the shared channel.
		/// </summary>
		public override void UpdateEntities(IEnumerable<IConnectorEntity> entities, IEnumerable<IEntity> originalEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			if (entities == null) throw new ArgumentNullException("entities");
			var agent = GetAgent();
			agent.Execute(_CommunicatorFactory,
			              channel => entities.Visit(entity => UpdateEntity(entity, channel)),
			              _ConnectorInformation.MaxItemsInObjectGraph);
		}

		public override void UpdateEntity(IConnectorEntity entity, IEntity originalEntity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			UpdateEntities(new[] {entity}, new[] {originalEntity}, results);
		}

		/// <summary>
		/// Also called by PopulateProfileTypes while a write's channel lambda is running, so that
		/// first write makes a second, nested agent call.
		/// </summary>
		public IEnumerable<PropertyInfoContract> GetSchema()
		{
			var agent = GetAgent();
			return agent.Return(_CommunicatorFactory,
			                    channel => channel.GetSchema(),
			                    _ConnectorInformation.MaxItemsInObjectGraph);
		}


		void AddEntity(IConnectorEntity entity, ISharePoint2010UserProfileService communicatorChannel)
		{
			var accountName = GetAccountNameFromEntity(entity);
			var properties = ConvertConnectorEntityToPropertyData(entity);
			communicatorChannel.AddProfile(accountName, properties, _SchemaValueNames);
		}

		/// <summary>
		/// The projection writes the renamed "UserProfileGUID" back into each contract's Name.
		/// CreateValueTypeFromProfileData looks the schema up by data.Name, so the renamed name is
		/// what it finds. Properties not in the schema are dropped, and so are properties whose
		/// values are empty, because these convert to null.
		/// </summary>
		IConnectorEntity ConvertConnectorEntityFromPropertyData(PropertyDataContract[] profile)
		{
			if (profile == null) throw new ArgumentNullException("profile");
			var convertedEntity = new ConnectorEntity();
			var keyValues = profile.Select(items =>
				                               new
					                               {
						                               items,
						                               name =
					                               (items.Name = items.Name == "UserProfile_GUID" ? "UserProfileGUID" : items.Name)
					                               }
				).Where(x => Schema.ContainsKey(x.name))
			               .Select(x =>
				               new
					               {
						               x,
						               value = CreateValueTypeFromProfileData(x.items)
					               })
			               .Where(x => x.value != null)
			               .Select(x => new KeyValuePair<GroupedNameValueCollectionKey, IValue>(x.x.name, x.value));

			keyValues.Visit(item => convertedEntity.SetValue(item.Key, item.Value));

			return convertedEntity;
		}

		/// <summary>
		/// Reverses the GUID rename so "UserProfileGUID" is sent as "UserProfile_GUID"; every other
		/// key is sent under its own name.
		/// </summary>
		PropertyDataContract[] ConvertConnectorEntityToPropertyData(IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, IValue>> entity)
		{
			if (entity == null) throw new ArgumentNullException("entity");

			// The map is filled lazily; if the remote schema returns no fields, the check passes
			// again and GetSchema is called on every conversion.
			if (!_ProfileTypes.Any()) PopulateProfileTypes();
			var properties = from valueEntry in entity
			                 let valueKey = valueEntry.Key.ToString()
			                 select new { valueEntry, valueKey } into x
			                        select new PropertyDataContract {
				                                                        Name = x.valueKey == "UserProfileGUID" ? "UserProfile_GUID" : x.valueKey,
				                                                        Values =
					                                                        SharePoint2010Utilities.ConvertAttributeToValues(
						                                                        x.valueEntry,
						                                                        _ProfileTypes,
						                                                        ReferenceValueToUserProfileNameAdapter,
						                                                        UserProfileToNameAdapter)
			                                                        };

			return properties.ToArray();
		}

		/// <summary>
		/// The caller has already filtered data.Name against the schema, so the indexer lookup
		/// expects the name to be present.
		/// </summary>
		IValue CreateValueTypeFromProfileData(PropertyDataContract data)
		{
			IEntitySchemaFieldDefinition
				definition = Schema[data.Name];

			var convert = new Func<object, object>(valueData => valueData);

			var valueType = definition.ValueType;
			var validator = definition.Validator;

			// Reference values come back as account names and are converted to distinguished names
			// before validation; other types pass through unchanged.
			if (valueType == ValueType.ReferenceValue || valueType == ValueType.ReferenceAttributeValue)
			{
				convert = valueData => AccountNameToDistinguishedNameAdapter.Transform(valueData.ToString());
			}

			var sourceData = data.Values;

			if (valueType == ValueType.StringValue || valueType == ValueType.StringAttributeValue)
			{
				// String values are HTML-decoded twice, after fullwidth ampersands are turned into
				// "&". For example, "&amp;amp;" becomes "&".
				sourceData = sourceData
					.Select(x => HttpUtility.HtmlDecode(HttpUtility.HtmlDecode(ReplaceWideAmpersands(x.ToString())))).ToArray();
			}

			// Returns null for an empty value list, and the caller drops such properties. A
			// multi-valued field keeps every converted value; a single-valued field uses only the
			// first one.
			if (sourceData.Any())
			{
				IValue returnValue = definition.MultiValued
				                     	? validator.CreateValue(sourceData.Select(convert))
				                     	: validator.CreateValue(convert(sourceData.First()));
				return returnValue;
			}
				
			return null;
		}

		/// <summary>
		/// The agent is looked up fresh on each call rather than cached.
		/// </summary>
		ISharePointWCFAgent GetAgent()
		{
			return _AgentRepository.GetAgent<ISharePointWCFAgent>(_AgentId);
		}

		/// <summary>
		/// Lazy iterator: nothing runs, including the token write, until enumeration starts. The
		/// change token is stored before the first page, so profiles changed while paging show up
		/// in the next PollIdChanges.
		/// </summary>
		IEnumerable<IConnectorEntity> GetAllEntities(ISharePoint2010UserProfileService channel, IStoredValueCollection storedValueState)
		{
			storedValueState.SetValue(LastChangeTokenName, channel.GetCurrentChangeToken());
			var profileId = 1L;
			Boolean continueLoop;
			do
			{
				// Paging starts at record id 1, and each later page starts one past the largest
				// RecordId already seen. Example: a page with RecordIds 5, 9 and 12 makes the next
				// request start at 13; an empty page ends the loop.
				var pageData = channel.GetProfilePage(profileId, _ConnectorInformation.PageSize);
				continueLoop = pageData.Any();
				if (continueLoop)
				{
					Int64 lastRecordId = 0;
					foreach (var profile in pageData)
					{
						lastRecordId = Math.Max(GetRecordId(profile), lastRecordId);
						yield return ConvertConnectorEntityFromPropertyData(profile);
					}
					profileId = lastRecordId + 1;
				}
			} while (continueLoop);
		}

		/// <summary>
		/// Single throws unless the profile holds exactly one "RecordId" property with exactly one
		/// value, and the unboxing cast needs that value to be a boxed Int64.
		/// </summary>
		Int64 GetRecordId(IEnumerable<PropertyDataContract> profile)
		{
			var recordId = profile.Single(key => key.Name == "RecordId");
			var value = (Int64) recordId.Values.Single();
			return value;
		}

		/// <summary>
		/// A later field with the same name overwrites the type of an earlier one.
		/// </summary>
		void PopulateProfileTypes()
		{
			GetSchema().Visit(fieldDefinition => _ProfileTypes[fieldDefinition.Name] = fieldDefinition.Type);
		}

		/// <summary>
		/// Fullwidth ampersands are replaced only when the connector option is on and the input is
		/// non-empty; otherwise the input comes back as it is, with null turned into an empty
		/// string.
		/// </summary>
		String ReplaceWideAmpersands(String valueToCheck)
		{
			return _ConnectorInformation.ReplaceWideAmpersands && !String.IsNullOrEmpty(valueToCheck)
			       	? valueToCheck.Replace("＆", "&")
			       	: valueToCheck ?? String.Empty;
		}

		/// <summary>
		/// Uses the same conversion and schema value names as AddEntity, but calls UpdateProfile.
		/// </summary>
		void UpdateEntity(IConnectorEntity entity, ISharePoint2010UserProfileService communicatorChannel)
		{
			var accountName = GetAccountNameFromEntity(entity);
			var properties = ConvertConnectorEntityToPropertyData(entity);
			communicatorChannel.UpdateProfile(accountName, properties, _SchemaValueNames);
		}
	}
}
