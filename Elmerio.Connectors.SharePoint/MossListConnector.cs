/*
 * Connects an entity schema to a SharePoint list through an agent's list communicator. It reads
 * list items into connector entities and writes entities back as list property data. Each public
 * operation gets the agent from the repository, opens its own communicator and disposes it when
 * the call or the enumeration ends. Reads convert item fields through the schema validators.
 * Writes send every schema field and then copy the returned IDs onto the entities. Full reads and
 * change polls both track the largest Modified timestamp and store it under a change key, and the
 * next poll starts from that value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Elmerio.Communicators;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.StoredValues;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Product.IdentityBroker
{
	public class MossListConnector
		: IMultiKeyedConnector,
			IMultiKeyedWritingConnector,
			IMultiKeyedEntityPollingConnector,
			Elmerio.Connectors.IMossListConnector
	{
		/// <summary>
		/// Name of the stored value that holds the latest Modified timestamp seen, shared by full
		/// reads and change polls.
		/// </summary>
		private const string ChangesKeyValue = @"changeTimestamp";
		private const string One = @"1";
		private const string TimestampFormat = @"yyyy-MM-ddTHH:mm:ssZ";
		private const string Zero = @"0";
		private readonly Guid _AgentGuid;
		private readonly IAgentRepository _AgentRepository;
		private readonly GroupedNameValueCollectionKey _ChangesKey;
		private readonly IMoss2007ListConnectorInformation _ConnectorInformation;
		/// <summary>
		/// Starting point for a poll when no timestamp has been stored yet.
		/// </summary>
		private readonly DateTime _MinimumPollingDateTime = new DateTime(1900, 1, 1);
		/// <summary>
		/// List field read from each item to advance the stored timestamp.
		/// </summary>
		private readonly GroupedNameValueCollectionKey _ModifiedKey = @"Modified";
		private readonly IEntitySchema _Schema;

		public MossListConnector(
			IEntitySchema schema,
			IMoss2007ListConnectorInformation connectorInformation,
			IAgentRepository agentRepository,
			Guid agentGuid)
		{
			if (schema == null)
				throw new ArgumentNullException("schema");

			if (connectorInformation == null)
				throw new ArgumentNullException("connectorInformation");

			if (agentRepository == null)
				throw new ArgumentNullException("agentRepository");

			_Schema = schema;

			// The key must be exactly one value named "ID", compared case-sensitively. Deletes
			// cast the first key value to an integer, and saves write the new item number back
			// under "ID".
			if (_Schema.SchemaKey.Keys.Count() != 1 ||
			    !string.Equals(_Schema.SchemaKey.Keys.First().ValueName, "ID", StringComparison.InvariantCulture))
			{
				throw new Exception(string.Format(SharePointResources.SingleNamedKeyRequiredTemplate, "ID"));
			}

			_ConnectorInformation = connectorInformation;
			_AgentRepository = agentRepository;
			_AgentGuid = agentGuid;
			_ChangesKey = ChangesKeyValue;
		}

		public IMultiKey<GroupedNameValueCollectionKey> Key
		{
			get { return _Schema.SchemaKey; }
		}

		public void AddEntities(IEnumerable<IConnectorEntity> entities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			SaveEntities(entities, results);
		}

		public void AddEntity(IConnectorEntity entity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			AddEntities(new[]
			{
				entity
			}, results);
		}

		public void DeleteAllEntities()
		{
			using (var mossCommunicator = GetAgent().ListCommunicator)
			{
				mossCommunicator.DeleteAllListItems(_ConnectorInformation);
			}
		}

		public void DeleteEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
		{
			if (entityIds == null)
				throw new ArgumentNullException("entityIds");

			// Materialised once so the same items can be sent for deletion and, on failure,
			// reported as failed.
			var entityIdArray = entityIds as MultiKeyValue<GroupedNameValueCollectionKey>[] ?? entityIds.ToArray();
			using (var listCommunicator = GetAgent().ListCommunicator)
			{
				IEnumerable<int> ids = entityIdArray.Select(entityId => new
				{
					entityId,
					id = (IntegerValue) entityId.KeyValues[0]
				}).Select(x => x.id.Value);

				try
				{
					listCommunicator.DeleteListItems(ids, _ConnectorInformation);
				}
				catch (Exception ex)
				{
					// A single failure marks every requested ID as failed, because the items are
					// deleted in one call.
					results.SetFailed(entityIdArray, ex);
				}
			}
		}

		public void DeleteEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
		{
			DeleteEntities(new[]
			{
				entityId
			}, results);
		}

		public void Dispose()
		{
		}

		public IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState, CancellationToken cancellationToken)
		{
			// This is an iterator, so the check and all the work below run only when enumeration
			// begins.
			if (storedValueState == null)
				throw new ArgumentNullException("storedValueState");

			using (var communicator = GetAgent().ListCommunicator)
			{
				IEnumerable<IEnumerable<IListPropertyData>> items = communicator.GetAllListItems(_ConnectorInformation);
				var maxModified = DateTime.MinValue;

				foreach (IEnumerable<IListPropertyData> listItem in items)
				{
					cancellationToken.ThrowIfCancellationRequested();
					IConnectorEntity connectorEntity = ConvertConnectorEntityFromPropertyData(listItem);

					if (connectorEntity.Contains(_ModifiedKey))
					{
						DateTime currentMaxModified = connectorEntity.GetValue<TimestampValue>(_ModifiedKey).Value;

						if (currentMaxModified > maxModified)
						{
							maxModified = currentMaxModified;
						}
					}

					yield return connectorEntity;
				}

				// The stored value is written only after the last item has been yielded, so a
				// caller that stops early leaves it unchanged. A list with no Modified values also
				// leaves it unchanged.
				if (maxModified > DateTime.MinValue)
				{
					storedValueState.SetValue(_ChangesKey, maxModified);
				}
			}
		}

		public IEnumerable<XElement> GetListFieldsElements()
		{
			using (var communicator = GetAgent().ListCommunicator)
			{
				return communicator.GetListFields(_ConnectorInformation);
			}
		}

		public IEnumerable<IConnectorEntity> PollEntityChanges(IStoredValueCollection changeState, CancellationToken cancellationToken)
		{
			// With no stored value, polling starts at 1900-01-01, which returns every item.
			DateTime timestampValue = changeState.Contains(_ChangesKey)
				? changeState.GetValue<DateTime>(_ChangesKey)
				: _MinimumPollingDateTime;

			// The configured offset shifts the start point before it is sent. 'T' and 'Z' are
			// copied literally, so 2010-03-04 05:06:07 becomes "2010-03-04T05:06:07Z".
			string timestampString = timestampValue.Add(_ConnectorInformation.PollingChangeTokenOffset).ToString(TimestampFormat);

			using (var communicator = GetAgent().ListCommunicator)
			{
				IEnumerable<IEnumerable<IListPropertyData>> items = communicator.GetChangedListItems(timestampString, _ConnectorInformation);
				IEnumerable<IConnectorEntity> convertedItems = items.Select(ConvertConnectorEntityFromPropertyData);
				var setNewMax = false;
				var maxModified = DateTime.MinValue;

				foreach (IConnectorEntity connectorEntity in convertedItems)
				{
					setNewMax = true;
					// Unlike a full read, this expects every changed item to carry a Modified
					// value.
					DateTime currentMaxModified = connectorEntity.GetValue<TimestampValue>(_ModifiedKey).Value;

					if (currentMaxModified > maxModified)
					{
						maxModified = currentMaxModified;
					}

					yield return connectorEntity;
				}

				// The stored value only moves forward. If the stored value is 10:00 and the newest
				// change seen is 09:58, the stored 10:00 is kept.
				if (setNewMax && maxModified > timestampValue)
				{
					changeState.SetValue(_ChangesKey, maxModified);
				}
			}
		}

		public void UpdateEntities(IEnumerable<IConnectorEntity> entities, IEnumerable<IEntity> originalEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			// Adds and updates take the same path, because the communicator returns an ID whether
			// it creates or modifies the item.
			SaveEntities(entities, results);
		}

		public void UpdateEntity(IConnectorEntity entity, IEntity originalEntity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			UpdateEntities(new[]
			{
				entity
			}, new[]
			{
				originalEntity
			}, results);
		}

		/// <summary>
		/// Formats one value as the text SharePoint expects for the given field type. Booleans
		/// become "True"/"False". A date 2010-03-04 becomes "2010-3-4". A timestamp uses the "u"
		/// pattern with its space replaced, giving "2010-03-04T05:06:07Z". Every other type uses
		/// its invariant-culture text.
		/// </summary>
		private static IListValueData ConvertAttributeValueToValue(IValue attributeValue, string fieldType)
		{
			var value = new ListValueData();
			switch (fieldType)
			{
				case "boolean":
					value.Value = ((BooleanValue) attributeValue).Value.ToString(CultureInfo.InvariantCulture);
					break;
				case "date":
					value.Value = ((DateValue) attributeValue).Value.ToString("yyyy-M-d");
					break;
				case "timestamp":
					value.Value = ((TimestampValue) attributeValue).Value.ToString("u").Replace(' ', 'T');
					break;
				default:
					value.Value = attributeValue.ToString(CultureInfo.InvariantCulture);
					break;
			}

			return value;
		}

		private IListValueData[] ConvertAttributeToValues(KeyValuePair<GroupedNameValueCollectionKey, IValue> attribute)
		{
			var attributeName = attribute.Key.ToString();
			// The field type is the lowercase name of the schema's value type, matched against
			// the lowercase names in the switch.
			string fieldType = _Schema[attributeName].Validator.ValueType.ToString().ToLowerInvariant();

			// A multi-string value is sent as one entry per string, each formatted with the
			// field's type. Any other value becomes a single entry.
			switch (attribute.Value.ValueType)
			{
				case ValueType.MultiString:
					MultiValue<StringValue> multiStringValue = (MultiValue<StringValue>) attribute.Value;
					return multiStringValue.Value.Select(stringValue => ConvertAttributeValueToValue(stringValue, fieldType)).ToArray();
				default:
					return new[]
					{
						ConvertAttributeValueToValue(attribute.Value, fieldType)
					};
			}
		}

		private IConnectorEntity ConvertConnectorEntityFromPropertyData(IEnumerable<IListPropertyData> listItem)
		{
			if (listItem == null)
				throw new ArgumentNullException("listItem");

			var convertedEntity = new ConnectorEntity();
			// Only fields known to the schema are read. Fields with no value data convert to null
			// and are dropped, so they are absent from the entity rather than set empty.
			IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, IValue>> convertedValues = listItem.Where(items => _Schema.ContainsKey(items.Name)).
					Select(items => new
					{
						items,
						value = CreateValueTypeFromListData(items)
					}).
					Where(x => x.value != null).
					Select(x => new KeyValuePair<GroupedNameValueCollectionKey, IValue>(x.items.Name, x.value));

			convertedValues.Visit(item => convertedEntity.SetValue(item.Key, item.Value));

			return convertedEntity;
		}

		private IEnumerable<IListPropertyData> ConvertConnectorEntityToPropertyData(IConnectorEntity connectorEntity)
		{
			if (connectorEntity == null)
				throw new ArgumentNullException("connectorEntity");

			// Every schema field is sent, even when the entity lacks it; its data is then null.
			// Fields that are not read-only are flagged as changed. ToArray runs the conversion
			// once rather than on each enumeration.
			IEnumerable<ListPropertyData> convertedData = _Schema.Select(field => new ListPropertyData
			{
				Name = field.Key.ToString(),
				MultiValued = field.Value.MultiValued,
				IsValueChanged = !field.Value.ReadOnly,
				ValueData = connectorEntity.Contains(field.Key)
					? ConvertAttributeToValues(new KeyValuePair
						<GroupedNameValueCollectionKey, IValue>(field.Key, connectorEntity.GetValueEntry(field.Key)))
					: null
			});

			return convertedData.ToArray();
		}

		private IValue CreateValueTypeFromListData(IListPropertyData data)
		{
			// Returns null for an empty field so the caller can leave it out of the entity.
			if (data.ValueData.Any())
			{
				IValue returnValue;

				IEntitySchemaFieldDefinition fieldDefn = _Schema[data.Name];
				IEntitySchemaValidator fieldValidator = fieldDefn.Validator;
				if (fieldValidator.ValueType.Equals(ValueType.Boolean))
				{
					//Change zero and one to true and false so the convert value can convert them.
					returnValue = fieldValidator.CreateValue(data.ValueData.First().Value.ToString().Replace(Zero, bool.FalseString).Replace(One, bool.TrueString));
				}
				else if (fieldValidator.ValueType.Equals(ValueType.DateTime) && data.ValueData.First().Value.ToString().Contains('.'))
				{
					//Strip off the decimal portion of a datetime since the Validator won't convert the value.
					returnValue = fieldValidator.CreateValue(data.ValueData.First().Value.ToString().Substring(0, data.ValueData.First().Value.ToString().IndexOf('.')));
				}
				else if (fieldValidator.MultiValued)
				{
					// Only multi-valued fields keep all entries. Every other branch uses just the
					// first entry.
					returnValue = fieldValidator.CreateValue(data.ValueData.Select(item => item.Value));
				}
				else
				{
					returnValue = fieldValidator.CreateValue(data.ValueData.First().Value);
				}

				return returnValue;
			}

			return null;
		}

		private Moss2007Agent GetAgent()
		{
			// Looked up on each call rather than held, so every operation uses the agent the
			// repository currently returns for this GUID.
			var agent = _AgentRepository.GetAgent<Moss2007Agent>(_AgentGuid);
			return agent;
		}

		private void SaveEntities(IEnumerable<IConnectorEntity> entities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
		{
			if (entities == null)
				throw new ArgumentNullException("entities");

			using (var listCommunicator = GetAgent().ListCommunicator)
			{
				IConnectorEntity[] entitiesArray = entities as IConnectorEntity[] ?? entities.ToArray();

				try
				{
					// The returned IDs are matched to entities by position. If the entities are A
					// and B and the result is [7, 8], A gets ID 7 and B gets 8.
					IEnumerable<int> ids = listCommunicator.ModifyListItemAndReturnId(entitiesArray.Select(ConvertConnectorEntityToPropertyData),
						_ConnectorInformation);

					int[] idsArray = ids.ToArray();

					for (var index = 0; index < entitiesArray.Length; index++)
					{
						entitiesArray[index].SetValue(@"ID", new IntegerValue(idsArray[index]));
					}
				}
				catch (Exception ex)
				{
					// Any failure, in conversion, in the call or in ID assignment, marks the whole
					// batch as failed. Entities updated before the failure keep their new IDs.
					results.SetFailed(entitiesArray, ex);
				}
			}
		}
	}
}
