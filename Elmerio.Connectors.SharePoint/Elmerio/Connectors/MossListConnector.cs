/*
 * Connects an entity schema keyed by one integer "ID" field to a remote list through a
 * communicator. Reads turn each list item's named property values into an entity, keeping only
 * schema fields and typing them through each field's validator. Writes do the reverse and turn
 * every entity value into string list values. PollChanges and GetAllEntities track the highest
 * "Modified" timestamp they see and store it in the caller's stored value collection under a key
 * scoped by connector ID. The next poll sends that stored point to the communicator as a formatted
 * string; both methods are lazy iterators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using Elmerio.Communicators;
using ZenmeDor;

using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connectors
{
	public class MossListConnector
	 : IMultiKeyedPollingWritingAndDeletingConnector
	{
		/// <summary>
		/// Boolean list values arrive as "1" or "0". CreateValueTypeFromListData replaces them with
		/// Boolean.TrueString or FalseString so the validator can parse them.
		/// </summary>
		private const string One = "1";
		private const string Zero = "0";
		/// <summary>
		/// Joined with the connector ID in the constructor, so each connector keeps its own change
		/// point even when connectors share one stored value collection.
		/// </summary>
		private const string ChangesKeyValue = "changeTimestamp";
		/// <summary>
		/// The "HH" is the 24-hour field, so 14:05 is written as such, e.g. "2010-03-01T14:05:00Z".
		/// </summary>
		private const string TimestampFormat = @"yyyy-MM-ddTHH:mm:ssZ";

		private readonly IMoss2007ListCommunicatorFactoryInformation _CommunicatorFactoryInformation;
		private readonly IConnectorGroup _ConnectorGroup;
		private readonly string _Name;
		private readonly GroupedNameValueCollectionKey _ChangesKey;
		/// <summary>
		/// Converted from a string. Both polling methods read this field as a TimestampValue to
		/// advance the change point.
		/// </summary>
		private readonly GroupedNameValueCollectionKey _ModifiedKey = "Modified";

		/// <summary>
		/// Initialize a new instance of the <see cref="MossListConnector"/> class.
		/// </summary>
		public MossListConnector(Guid connectorID, IEntitySchema schema, string name, IConnectorGroup connectorGroup, IMoss2007ListCommunicatorFactoryInformation communicatorFactoryInformation)
		{
			if (schema == null) throw new ArgumentNullException("schema");
			if (connectorGroup == null) throw new ArgumentNullException("connectorGroup");
			if (communicatorFactoryInformation == null) throw new ArgumentNullException("communicatorFactoryInformation");
			ConnectorId = connectorID;
			Schema = schema;
			// Exactly one key named "ID" is required. Deletes and reads cast KeyValues[0] to
			// IntegerValue, and SaveEntities writes returned IDs back under "ID".
			if (Schema.SchemaKey.Keys.Count() != 1 || !String.Equals(Schema.SchemaKey.Keys.First().ValueName, @"ID", StringComparison.InvariantCulture)) throw new Exception(String.Format(SharePointResources.SingleNamedKeyRequiredTemplate, @"ID"));
			_Name = name;
			_CommunicatorFactoryInformation = communicatorFactoryInformation;
			_ConnectorGroup = connectorGroup;
			_ChangesKey = new GroupedNameValueCollectionKey(connectorID.ToString(), ChangesKeyValue);
		}

		public void DeleteEntity(MultiKeyValue entityId)
		{
			DeleteEntities(new[] { entityId });
		}

		public void DeleteEntities(IEnumerable<MultiKeyValue> entityIds)
		{
			if (entityIds == null) throw new ArgumentNullException(@"entityIds");
			var communicator = GetCommunicator();
			// Each key's first value is cast to IntegerValue, so a key of any other value type
			// throws InvalidCastException once the sequence is enumerated.
			IEnumerable<int> listIds = entityIds.Select(entityId => new { entityId, id = (IntegerValue)entityId.KeyValues[0] }).Select(x => x.id.Value);
			communicator.DeleteListItems(listIds);
		}

		public void DeleteAllEntities()
		{
			IMoss2007ListCommunicator communicator = GetCommunicator();
			communicator.DeleteAllListItems();
		}

		public IEnumerable<MultiKeyValue> PollChanges(IStoredValueCollection changeState)
		{
			// Stays null when no change point is stored yet, so the first poll passes null to the
			// communicator.
			string lastChangesTime = null;
			if (changeState.Contains(_ChangesKey))
			{
				DateTime changesAsDateTime = changeState.GetValue<DateTime>(_ChangesKey);
				// "Z" is not a DateTime format specifier, so it is copied as literal text. The
				// stored value is formatted as it stands, with no conversion to UTC.
				lastChangesTime = changesAsDateTime.ToString(TimestampFormat);
			}

			IMoss2007ListCommunicator communicator = GetCommunicator();

			var listItems = communicator.GetChangedListItems(lastChangesTime);
			var convertedCollection = listItems.Select(ConvertCsEntryFromPropertyData).ToArray();

			// When nothing was stored, the mark starts at DateTime.MinValue, and that value is
			// what gets stored if no items come back.
			var newTimestamp = lastChangesTime == null ? DateTime.MinValue : changeState.GetValue<DateTime>(_ChangesKey);
			foreach (IConnectorEntity entity in convertedCollection)
			{
				DateTime dt = entity.GetValue<TimestampValue>(_ModifiedKey).Value;
				// Example: with 14:05 stored and items modified at 14:07 and 14:06, the mark ends
				// at 14:07.
				if (dt > newTimestamp)
				{
					newTimestamp = dt;
				}

				yield return entity.GetMultiKeyValue(Key);
			}

			// Runs only after the caller has enumerated every yielded key; stopping early leaves
			// the stored change point unchanged. With no changed items the stored point stays as it
			// was.
			changeState.SetValue(_ChangesKey, newTimestamp);
		}

		/// <summary>
		/// Nothing to release, since GetCommunicator builds a new communicator for each call and
		/// none is kept.
		/// </summary>
		public void Dispose()
		{
		}

		#region IConnector Members

		public Guid ConnectorId { get; private set; }

		public IEntitySchema Schema { get; private set; }

		public bool SupportsTransactions { get { return false; } }

		public string Name { get { return _Name; } }

		public IConnectorGroup ConnectorGroup { get { return _ConnectorGroup; } }

		public IMultiKey<GroupedNameValueCollectionKey> Key { get { return Schema.SchemaKey; } }

		public void SaveEntity(IConnectorEntity entity)
		{
			SaveEntities(new[] { entity });
		}

		public void SaveEntities(IEnumerable<IConnectorEntity> entities)
		{
			var communicator = GetCommunicator();
			if (entities == null) throw new ArgumentNullException(@"entities");

			IEnumerable<int> ids = communicator.ModifyListItemAndReturnId(entities.Select(ConvertCsEntryToPropertyData));

			// Returned IDs are matched to entities by position, so each entity gets the list ID at
			// its own index. Fewer IDs than entities throws IndexOutOfRangeException.
			int[] idArray = ids.ToArray();
			IConnectorEntity[] newEntities = entities.ToArray();
			for (int i = 0; i < newEntities.Count(); i++)
			{
				newEntities[i].SetValue(@"ID", (IntegerValue)idArray[i]);
			}
		}

		public IConnectorEntity GetEntity(MultiKeyValue entityId)
		{
			// First throws InvalidOperationException if the communicator returns no item for the
			// key.
			return GetEntities(new[] { entityId }).First();
		}

		public IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue> entityIds)
		{
			var communicator = GetCommunicator();
			IEnumerable<int> listIds = entityIds.Select(entityId => new { entityId, id = (IntegerValue)entityId.KeyValues[0] }).Select(x => x.id.Value);
			// ToArray runs the key casts here, before the communicator is called.
			IEnumerable<IEnumerable<IListPropertyData>> listItems = communicator.GetListItems(listIds.ToArray());

			return listItems.Select(ConvertCsEntryFromPropertyData);
		}

		public IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState)
		{
			if (storedValueState == null) throw new ArgumentNullException(@"storedValueState");
			IMoss2007ListCommunicator communicator = GetCommunicator();

			IEnumerable<IEnumerable<IListPropertyData>> listItems = communicator.GetAllListItems();
			// Unlike PollChanges, items without a Modified value are skipped rather than read.
			DateTime lastModified = DateTime.MinValue;
			using (IEnumerator<IEnumerable<IListPropertyData>> listItemEnumerator = listItems.GetEnumerator())
			{
				while (listItemEnumerator.MoveNext())
				{
					IEnumerable<IListPropertyData> listItem = listItemEnumerator.Current;

					IConnectorEntity convertedCollection = ConvertCsEntryFromPropertyData(listItem);

					// Update high water mark with the last modified for use as a change key if one is supplied.
					if (convertedCollection.Contains(_ModifiedKey))
					{
						DateTime dt = convertedCollection.GetValue<TimestampValue>(_ModifiedKey).Value;
						if (dt > lastModified)
						{
							lastModified = dt;
						}
					}

					yield return convertedCollection;
				}
			}

			// The change point is written only after full enumeration and only if some item had a
			// Modified value later than DateTime.MinValue. An empty list leaves any stored point
			// untouched.
			if (lastModified > DateTime.MinValue)
			{
				storedValueState.SetValue(_ChangesKey, lastModified);
			}
		}
		#endregion

		#region private

		private IEnumerable<IListPropertyData> ConvertCsEntryToPropertyData(IConnectorEntity csentry)
		{
			if (csentry == null) throw new ArgumentNullException(@"csentry");

			// Every value in the entity is sent and marked as changed, with the key's string form
			// as the property name.
			var returnCollection = csentry.Select(valueEntry => new ListPropertyData
			{
				Name = valueEntry.Key.ToString(),
				ValueData = ConvertAttributeToValues(valueEntry),
				IsValueChanged = true,
			}).ToArray();

			return returnCollection.ToArray();
		}

		private IConnectorEntity ConvertCsEntryFromPropertyData(IEnumerable<IListPropertyData> listItem)
		{
			if (listItem == null) throw new ArgumentNullException(@"listItem");

			ConnectorEntity convertedEntity = new ConnectorEntity();

			// Properties outside the schema are dropped. Properties with no value data yield null
			// and are also dropped, so the entity lacks those fields instead of holding empty
			// values.
			var valuesAndNames = listItem
				.Where(items => Schema.ContainsKey(items.Name)) // filter only the values in the schema
				.Select(items => new { items, value = CreateValueTypeFromListData(items) }) // creates the values down
				.Where(x => x.value != null)
				.Select(x => new KeyValuePair<GroupedNameValueCollectionKey, IValue>(x.items.Name, x.value));

			valuesAndNames.Visit(item => convertedEntity.SetValue(item.Key, item.Value));

			return convertedEntity;
		}

		private IValue CreateValueTypeFromListData(IListPropertyData data)
		{
			IValue returnValue;

			// An empty ValueData yields null, which ConvertCsEntryFromPropertyData filters out.
			if (data.ValueData.Any())
			{
				var schemaField = Schema[data.Name];

				var converter = schemaField.Validator;

				// The branches are tested in order: Boolean first, then timestamps containing a
				// dot, then multi-valued fields. Only Boolean and timestamp branches rewrite the
				// first value's text.
				if (converter.ValueType.Equals(ValueType.Boolean))
				{
					returnValue = converter.CreateValue(data.ValueData.First().Value.ToString().Replace(Zero, Boolean.FalseString).Replace(One, Boolean.TrueString));
				}
				else if (converter.ValueType.Equals(ValueType.Timestamp) && data.ValueData.First().Value.ToString().Contains(@"."))
				{
					// Cuts at the first dot, e.g. "2010-03-01 14:05:00.000" becomes "2010-03-01
					// 14:05:00" before the validator parses it.
					returnValue = converter.CreateValue(data.ValueData.First().Value.ToString().Substring(0, data.ValueData.First().Value.ToString().IndexOf(@"." )));
				}
				else if (schemaField.Validator.MultiValued)
				{
					// A multi-valued field passes every value's Value. The other branches use only
					// the first entry.
					returnValue = converter.CreateValue(data.ValueData.Select(item => item.Value));
				}
				else
				{
					returnValue = converter.CreateValue(data.ValueData.First());
				}

				return returnValue;
			}

			return null;
		}

		private static ListValueData ConvertAttributeValueToValue(IValue attributeValue, string fieldType)
		{
			ListValueData returnValue = new ListValueData();

			switch (fieldType)
			{
				case @"boolean":

					// bool.ToString gives "True" or "False", not the "1"/"0" form handled on read.
					returnValue.Value = ((BooleanValue)attributeValue).Value.ToString();
					break;

				case @"date":
				case @"timestamp":
					// The value's text must be XML dateTime text, or XmlConvert throws
					// FormatException. RoundtripKind keeps the parsed kind, and "u" writes e.g.
					// "2010-03-01 14:05:00Z".
					returnValue.Value = XmlConvert.ToDateTime(attributeValue.ToString(), XmlDateTimeSerializationMode.RoundtripKind).ToString(@"u");
					break;

				default:
					returnValue.Value = attributeValue.ToString();
					break;
			}

			return returnValue;
		}

		private IListValueData[] ConvertAttributeToValues(KeyValuePair<GroupedNameValueCollectionKey, IValue> attribute)
		{
			string keyName = attribute.Key.ToString();
			var schemaField = Schema[keyName];
			// The lowercase name of the schema's value type, which is what the switch in
			// ConvertAttributeValueToValue compares against.
			string fieldType = schemaField.Validator.ValueType.ToString().ToLowerInvariant();

			IValue attributeValue = attribute.Value;
			var realValueType = attributeValue.ValueType;
			IListValueData[] returnValues;

			// Switches on the value's own runtime type, not the schema type. Only MultiString is
			// split into one list value per string, and every other value becomes a single list
			// value.
			switch (realValueType)
			{
				case ValueType.MultiString:
					MultiValue<StringValue> stringValues = (MultiValue<StringValue>)attributeValue;
					returnValues = stringValues.Value.Select(stringValue => ConvertAttributeValueToValue(stringValue, fieldType)).ToArray();
					break;

				default:
					returnValues = new[] { ConvertAttributeValueToValue(attributeValue, fieldType) };
					break;
			}

			return returnValues;
		}

		private IMoss2007ListCommunicator GetCommunicator()
		{
			// A new factory and communicator are created for each operation, so no connection
			// state survives between calls.
			var factory = new Moss2007ListCommunicatorFactory();

			return factory.CreateComponent(_CommunicatorFactoryInformation);
		}
		#endregion
	}
}
