// Stand-in for the Identity Broker service's HTTP API: the entities of connectors, adapters and lockers,
// kept in memory. Entities come in the way the service gets them: a local CSV connector's import reads its
// file; an adapter shows the entities of its connector (with the values its transformation chain gives) and
// the DN its DN template gives; a link's baseline synchronisation joins or provisions
// the adapter's entities into the locker and maps their values; manual connections join entities by hand.
// The origin of each value (connector import, adapter, link mapping) is recorded for the change tracking
// operations.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using Elmerio.IdentityBroker.Entity;
    using Elmerio.Product.IdentityBroker;
    using Newtonsoft.Json.Linq;
    using ZenmeDor.IO;
    using ZenmeDor.Value;

    /// <summary>
    /// The entity store of the stand-in and the operations that search, join and trace its entities.
    /// </summary>
    public partial class ApiStore
    {
        /// <summary>
        /// The entities of each connector and locker by partition, each by entity identifier.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<Guid, JObject>> _Entities = new Dictionary<Guid, Dictionary<Guid, JObject>>();

        /// <summary>
        /// The value each locker value was mapped from: (locker, entity, field) to (adapter, entity, field).
        /// </summary>
        private readonly Dictionary<string, string[]> _ValueSources = new Dictionary<string, string[]>();

        /// <summary>
        /// A field of an adapter's DN template (<c>CN=[EmployeeId]</c>), which the DN template of the Identity Broker core writes <c>{EmployeeId}</c>.
        /// </summary>
        private static readonly Regex TemplateField = new Regex(@"\[([^\]]+)\]");

        private Dictionary<Guid, JObject> PartitionEntities(Guid partitionId)
        {
            Dictionary<Guid, JObject> entities;
            if (!_Entities.TryGetValue(partitionId, out entities))
            {
                entities = new Dictionary<Guid, JObject>();
                _Entities[partitionId] = entities;
            }

            return entities;
        }

        private static JObject NewEntity(Guid entityId, JObject values, DateTime now)
        {
            return new JObject { { "EntityId", entityId }, { "Values", values }, { "CreatedTime", now }, { "ModifiedTime", now } };
        }

        /// <summary>
        /// The field names of a stored schema.
        /// </summary>
        private static List<string> SchemaFields(JToken schema, bool keysOnly)
        {
            var fields = schema == null || schema.Type != JTokenType.Object ? null : schema["Configurations"] as JObject;
            return fields == null
                ? new List<string>()
                : fields.Properties().Select(p => p.Value).OfType<JObject>().Where(f => !keysOnly || ((bool?)f["Key"] ?? false)).Select(f => FieldName(f["FieldName"])).Where(f => f != null).ToList();
        }

        /// <summary>
        /// Reads one line of a comma separated file: fields may be quoted, with "" for a quote inside.
        /// </summary>
        private static List<string> CsvFields(string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            for (var index = 0; index < line.Length; index++)
            {
                var character = line[index];
                if (quoted && character == '"' && index + 1 < line.Length && line[index + 1] == '"')
                {
                    field.Append('"');
                    index++;
                }
                else if (character == '"')
                {
                    quoted = !quoted;
                }
                else if (character == ',' && !quoted)
                {
                    fields.Add(field.ToString().Trim());
                    field.Clear();
                }
                else
                {
                    field.Append(character);
                }
            }

            fields.Add(field.ToString().Trim());
            return fields;
        }

        /// <summary>
        /// Imports all entities of a local CSV connector from its file: each line after the header is an entity
        /// with the values of the connector's schema fields (all columns while the schema has none). An entity
        /// keeps its identifier while the values of its key fields stay the same; entities no longer in the file
        /// are removed. Connectors without a readable local file import nothing.
        /// </summary>
        private int ImportConnectorEntities(Guid connectorId)
        {
            var header = CsvHeader(connectorId);
            if (header == null)
            {
                return 0;
            }

            var connector = Find(Connectors, connectorId);
            var path = (string)Table(ConnectorDetails)[connectorId]["Extended"]["Path"];
            var schemaFields = SchemaFields(connector["SchemaConfiguration"], false);
            var keyFields = SchemaFields(connector["SchemaConfiguration"], true);
            var fields = schemaFields.Any() ? header.Where(schemaFields.Contains).ToList() : header.ToList();
            var keys = keyFields.Any() ? keyFields : fields;
            var entities = PartitionEntities(connectorId);
            var byKey = entities.Values.GroupBy(entity => EntityKey(entity, keys)).ToDictionary(group => group.Key, group => group.First());
            var imported = new Dictionary<Guid, JObject>();
            var now = DateTime.UtcNow;
            foreach (var line in File.ReadLines(path).Skip(1).Where(line => line.Trim().Length > 0))
            {
                var row = CsvFields(line);
                var values = new JObject();
                foreach (var field in fields)
                {
                    var column = Array.IndexOf(header, field);
                    values[field] = column < row.Count && row[column].Length > 0 ? row[column] : null;
                }

                var candidate = NewEntity(Guid.NewGuid(), values, now);
                JObject existing;
                if (byKey.TryGetValue(EntityKey(candidate, keys), out existing) && !imported.ContainsKey((Guid)existing["EntityId"]))
                {
                    if (!JToken.DeepEquals(existing["Values"], values))
                    {
                        existing["Values"] = values;
                        existing["ModifiedTime"] = now;
                    }

                    candidate = existing;
                }

                imported[(Guid)candidate["EntityId"]] = candidate;
            }

            _Entities[connectorId] = imported;
            CountConnectorEntities(connectorId);
            return imported.Count;
        }

        /// <summary>
        /// Removes the entities of a connector, which its statistics and those of its adapters then count.
        /// </summary>
        private void ClearConnectorEntities(Guid connectorId)
        {
            PartitionEntities(connectorId).Clear();
            CountConnectorEntities(connectorId);
        }

        /// <summary>
        /// Gives the statistics of a connector and of the adapters on it the number of entities it holds.
        /// </summary>
        private void CountConnectorEntities(Guid connectorId)
        {
            var count = PartitionEntities(connectorId).Count;
            Find(ConnectorStatisticsTable, connectorId)["CurrentOperationStatistics"]["EntityCount"] = count;
            foreach (var adapter in Table(Adapters).Values.Where(adapter => (string)adapter["BaseConnectorId"] == connectorId.ToString()))
            {
                JObject statistics;
                if (Table(AdapterStatisticsTable).TryGetValue((Guid)adapter["AdapterId"], out statistics))
                {
                    statistics["CurrentOperationStatistics"]["EntityCount"] = count;
                }
            }
        }

        private static string EntityKey(JObject entity, IEnumerable<string> fields)
        {
            return string.Join("\u0001", fields.Select(field => (string)entity["Values"][field] ?? string.Empty));
        }

        /// <summary>
        /// The entities of an adapter: those of its connector, with the values of the adapter's schema fields
        /// (all values while the schema has none), as its transformation chain moves, copies and sets them, and
        /// the DN the adapter's DN template gives them.
        /// </summary>
        private List<JObject> AdapterEntities(Guid adapterId)
        {
            var adapter = Find(Adapters, adapterId);
            Guid connectorId;
            Dictionary<Guid, JObject> connectorEntities;
            if (!Guid.TryParse((string)adapter["BaseConnectorId"], out connectorId) || !_Entities.TryGetValue(connectorId, out connectorEntities))
            {
                return new List<JObject>();
            }

            var fields = SchemaFields(adapter["SchemaConfiguration"], false);
            var chain = Children(TransformationChain, adapterId).OfType<JObject>().ToList();
            var template = (string)adapter["DistinguishedNameTemplate"];
            var distinguishedNameTemplate = string.IsNullOrEmpty(template) ? null : new DistinguishedNameTemplate(TemplateField.Replace(template, "{$1}"), "OU=" + adapter["ContainerName"] + "," + DistinguishedName.RootDN);
            return connectorEntities.Values.Select(entity =>
            {
                var copy = (JObject)entity.DeepClone();
                if (fields.Any())
                {
                    copy["Values"] = new JObject(((JObject)entity["Values"]).Properties().Where(p => fields.Contains(p.Name)).Select(p => new JProperty(p.Name, p.Value)));
                }

                foreach (var transformation in chain)
                {
                    ApplyTransformationToValues((JObject)copy["Values"], transformation);
                }

                if (distinguishedNameTemplate != null)
                {
                    var adapterEntity = new AdapterEntity();
                    foreach (var field in ((JObject)copy["Values"]).Properties().Select(p => p.Name).Where(field => !string.IsNullOrEmpty(EntityValue(copy, field))))
                    {
                        adapterEntity.SetValue(field, new StringValue(EntityValue(copy, field)));
                    }

                    try
                    {
                        copy["DN"] = distinguishedNameTemplate.DistinguishedName(adapterEntity).ToString();
                    }
                    catch (ArgumentException)
                    {
                        // No DN: a field of the template has no value, or an attribute type of it is not one ZenmeDor.IO's DNs know.
                    }
                }

                return copy;
            }).ToList();
        }

        /// <summary>
        /// The entities of an adapter or connector partition (Entity/SearchEntities); a partition holding no entities has none.
        /// </summary>
        private List<JObject> IdentityBrokerEntities(Guid partitionId)
        {
            if (Table(Adapters).ContainsKey(partitionId))
            {
                return AdapterEntities(partitionId);
            }

            return PartitionEntities(partitionId).Values.Select(entity => (JObject)entity.DeepClone()).ToList();
        }

        /// <summary>
        /// Applies a search to entities: every filter must match, then the ordering, then the page.
        /// </summary>
        private static JObject Search(IEnumerable<JObject> entities, JObject a)
        {
            var search = a["searchInformation"] as JObject ?? new JObject();
            var matching = entities.Where(entity => (search["FilterInformation"] as JArray ?? new JArray()).OfType<JObject>().All(filter => Matches(entity, filter))).ToList();
            var ordering = search["OrderingInformation"] as JObject;
            if (ordering != null && (string)ordering["Field"] != null)
            {
                Func<JObject, string> value = entity => EntityValue(entity, (string)ordering["Field"]) ?? string.Empty;
                matching = ((bool?)ordering["Ascending"] ?? true) ? matching.OrderBy(value, StringComparer.OrdinalIgnoreCase).ToList() : matching.OrderByDescending(value, StringComparer.OrdinalIgnoreCase).ToList();
            }

            var take = (int?)search["Take"] ?? 0;
            var page = matching.Skip((int?)search["Skip"] ?? 0).Take(take > 0 ? take : int.MaxValue);
            return new JObject { { "Entities", new JArray(page.Cast<object>().ToArray()) }, { "Count", matching.Count } };
        }

        private static string EntityValue(JObject entity, string field)
        {
            if (field == "EntityId")
            {
                return (string)entity["EntityId"];
            }

            var value = entity["Values"][field];
            return value == null || value.Type == JTokenType.Null ? null : value.Type == JTokenType.Array ? string.Join(",", value.Values<string>()) : (string)value;
        }

        /// <summary>
        /// Whether an entity matches a filter (==, !=, &lt;, &lt;=, &gt;, &gt;=, Contains, StartsWith, EndsWith);
        /// a filter without a value tests for a missing value. Numbers compare as numbers, other values as text
        /// without regard to case.
        /// </summary>
        private static bool Matches(JObject entity, JObject filter)
        {
            var actual = EntityValue(entity, (string)filter["Field"]);
            var expected = (string)filter["Value"];
            var op = (string)filter["Operator"] ?? "==";
            if (expected == null || actual == null)
            {
                var same = expected == null ? actual == null : false;
                return op == "!=" ? !same : same;
            }

            decimal left, right;
            var comparison = decimal.TryParse(actual, NumberStyles.Number, CultureInfo.InvariantCulture, out left) && decimal.TryParse(expected, NumberStyles.Number, CultureInfo.InvariantCulture, out right)
                ? left.CompareTo(right)
                : string.Compare(actual, expected, StringComparison.OrdinalIgnoreCase);
            switch (op)
            {
                case "==": return comparison == 0;
                case "!=": return comparison != 0;
                case "<": return comparison < 0;
                case "<=": return comparison <= 0;
                case ">": return comparison > 0;
                case ">=": return comparison >= 0;
                case "Contains": return actual.IndexOf(expected, StringComparison.OrdinalIgnoreCase) >= 0;
                case "StartsWith": return actual.StartsWith(expected, StringComparison.OrdinalIgnoreCase);
                case "EndsWith": return actual.EndsWith(expected, StringComparison.OrdinalIgnoreCase);
                default: throw new ApiStoreException(400, "Operator " + op + " is not supported.");
            }
        }

        /// <summary>
        /// The connections of every link, manual or made by synchronisation.
        /// </summary>
        private IEnumerable<JObject> AllConnections()
        {
            return Table(Links).Keys.ToList().SelectMany(linkId => Children("Connection", linkId).OfType<JObject>());
        }

        /// <summary>
        /// The entities of a link partition that some link connects (or does not).
        /// </summary>
        private JObject LinkEntities(List<JObject> entities, string entityField, JObject a, bool connected)
        {
            var connectedIds = new HashSet<string>(AllConnections().Select(connection => (string)connection[entityField]));
            return Search(entities.Where(entity => connectedIds.Contains((string)entity["EntityId"]) == connected), a);
        }

        private static string ValueKey(Guid partitionId, Guid entityId, string field)
        {
            return partitionId + "/" + entityId + "/" + field;
        }

        /// <summary>
        /// Joins or provisions the link adapter's entities into its locker, as a baseline synchronisation does:
        /// an adapter entity keeps the locker entity it is connected to; otherwise it is connected to the one
        /// unconnected locker entity whose values match on every join, or, when the link provisions on source
        /// creation, to a new locker entity. The link's mappings then give the locker entity the adapter's values.
        /// Returns the number of locker entities created or changed.
        /// </summary>
        private int SynchronizeEntities(Guid linkId)
        {
            var link = Find(Links, linkId);
            var adapterId = (Guid)link["AdapterId"];
            var lockerId = (Guid)link["LockerId"];
            var lockerEntities = PartitionEntities(lockerId);
            var connections = Children("Connection", linkId);
            var joins = Children("Join", linkId).OfType<JObject>().Select(join => new[] { FieldName(join["AdapterField"]), FieldName(join["LockerField"]) }).ToList();
            var mappings = Children("Mapping", linkId).OfType<JObject>().Select(mapping => new[] { FieldName(mapping["AdapterField"]), FieldName(mapping["LockerField"]) }).ToList();
            var provision = (bool?)LinkProvisioning(linkId)["Inbound"]["ProvisionOnSourceCreate"] ?? false;
            var now = DateTime.UtcNow;
            var count = 0;
            foreach (var entity in AdapterEntities(adapterId))
            {
                var entityId = (Guid)entity["EntityId"];
                var connection = connections.OfType<JObject>().FirstOrDefault(c => (string)c["AdapterEntityId"] == entityId.ToString());
                JObject lockerEntity = null;
                if (connection != null && !lockerEntities.TryGetValue((Guid)connection["LockerEntityId"], out lockerEntity))
                {
                    // The locker entity was cleared away: the connection goes with it.
                    connection.Remove();
                }

                var created = false;
                if (lockerEntity == null && joins.Any())
                {
                    var connectedIds = new HashSet<string>(connections.OfType<JObject>().Select(c => (string)c["LockerEntityId"]));
                    lockerEntity = lockerEntities.Values.FirstOrDefault(candidate => !connectedIds.Contains((string)candidate["EntityId"])
                        && joins.All(join => EntityValue(entity, join[0]) != null && string.Equals(EntityValue(entity, join[0]), EntityValue(candidate, join[1]), StringComparison.OrdinalIgnoreCase)));
                }

                if (lockerEntity == null && provision)
                {
                    lockerEntity = NewEntity(Guid.NewGuid(), new JObject(), now);
                    lockerEntities[(Guid)lockerEntity["EntityId"]] = lockerEntity;
                    created = true;
                }

                if (lockerEntity == null)
                {
                    continue;
                }

                var lockerEntityId = (Guid)lockerEntity["EntityId"];
                if (!connections.OfType<JObject>().Any(c => (string)c["AdapterEntityId"] == entityId.ToString()))
                {
                    connections.Add(new JObject { { "AdapterEntityId", entityId }, { "AdapterPartitionId", adapterId }, { "LockerEntityId", lockerEntityId }, { "LockerPartitionId", lockerId }, { "LinkId", linkId }, { "Manual", false } });
                }

                var changed = false;
                foreach (var mapping in mappings)
                {
                    var value = entity["Values"][mapping[0]] ?? JValue.CreateNull();
                    var values = (JObject)lockerEntity["Values"];
                    if (!JToken.DeepEquals(values[mapping[1]], value))
                    {
                        values[mapping[1]] = value.DeepClone();
                        changed = true;
                    }

                    _ValueSources[ValueKey(lockerId, lockerEntityId, mapping[1])] = new[] { adapterId.ToString(), entityId.ToString(), mapping[0] };
                }

                if (changed && !created)
                {
                    lockerEntity["ModifiedTime"] = now;
                }

                count += changed || created ? 1 : 0;
            }

            Find(LockerStatisticsTable, lockerId)["EntityCount"] = lockerEntities.Count;
            return count;
        }

        /// <summary>
        /// The origin record of a value: a connector's value entered the service with its import; an adapter's
        /// value comes from its connector's value of the same field; a locker's value comes from the adapter value
        /// a link mapped into it. Ancestors are followed back, descendants forward.
        /// </summary>
        private JObject OriginRecord(Guid partitionId, Guid entityId, string field, bool ancestors, bool descendants)
        {
            string type;
            JObject adapter;
            var sources = new List<string[]>();
            if (Table(Adapters).TryGetValue(partitionId, out adapter))
            {
                type = "Adapter";
                Guid connectorId;
                if (Guid.TryParse((string)adapter["BaseConnectorId"], out connectorId))
                {
                    sources.Add(new[] { connectorId.ToString(), entityId.ToString(), field });
                }
            }
            else
            {
                type = Table(Lockers).ContainsKey(partitionId) ? "PlugIn" : "Connector";
                string[] source;
                if (_ValueSources.TryGetValue(ValueKey(partitionId, entityId, field), out source))
                {
                    sources.Add(source);
                }
            }

            var record = new JObject
            {
                { "ValueKey", new JObject { { "EntityId", entityId }, { "PartitionId", partitionId }, { "Field", field } } },
                { "RecordType", type },
                { "Initial", type == "Connector" },
                { "Terminal", false },
                { "Ancestors", new JArray() },
                { "Descendants", new JArray() },
            };
            if (ancestors)
            {
                record["Ancestors"] = new JArray(sources.Select(source => OriginRecord(Guid.Parse(source[0]), Guid.Parse(source[1]), source[2], true, false)).Cast<object>().ToArray());
            }

            if (descendants)
            {
                var targets = type == "Connector"
                    ? Table(Adapters).Values.Where(a => (string)a["BaseConnectorId"] == partitionId.ToString()).Select(a => new[] { (string)a["AdapterId"], entityId.ToString(), field })
                    : _ValueSources.Where(pair => pair.Value.SequenceEqual(new[] { partitionId.ToString(), entityId.ToString(), field })).Select(pair => pair.Key.Split(new[] { '/' }, 3));
                record["Descendants"] = new JArray(targets.ToList().Select(target => OriginRecord(Guid.Parse(target[0]), Guid.Parse(target[1]), target[2], false, true)).Cast<object>().ToArray());
            }

            return record;
        }

        /// <summary>
        /// Runs an operation already registered, then <paramref name="then"/>.
        /// </summary>
        private void After(string area, string operation, Action<JObject> then)
        {
            var previous = _Operations[area + "/" + operation];
            _Operations[area + "/" + operation] = arguments =>
            {
                var result = previous(arguments);
                then(arguments);
                return result;
            };
        }

        /// <summary>
        /// The entity operations, and the entity work of the import, clear, synchronisation and connection operations.
        /// </summary>
        private void RegisterEntities()
        {
            After(Connectors, "StartImportAll", a => Find(ConnectorStatisticsTable, Id(a, "id"))["LastImportAllRun"] = CompletedRun(ImportConnectorEntities(Id(a, "id"))));
            After(Connectors, "ImportAllConnectors", a =>
            {
                foreach (var id in Table(Connectors).Keys.ToList())
                {
                    Find(ConnectorStatisticsTable, id)["LastImportAllRun"] = CompletedRun(ImportConnectorEntities(id));
                }
            });
            After(Connectors, "ClearConnector", a => ClearConnectorEntities(Id(a, "id")));
            After(Connectors, "ClearConnectors", a => Ids(a, "connectorIds").ToList().ForEach(id => ClearConnectorEntities(Guid.Parse(id))));
            After(Connectors, "ClearAllConnectors", a => Table(Connectors).Keys.ToList().ForEach(ClearConnectorEntities));
            After(Lockers, "ClearLocker", a =>
            {
                // A cleared locker holds no entities, so the links connect none of it.
                PartitionEntities(Id(a, "id")).Clear();
                foreach (var connection in AllConnections().Where(c => (string)c["LockerPartitionId"] == Id(a, "id").ToString()).ToList())
                {
                    connection.Remove();
                }
            });
            After(Links, "LinkBaselineSynchronize", a => LinkStatistics(Id(a, "linkId"))["AdapterToLockerBaselineRun"]["TotalCount"] = SynchronizeEntities(Id(a, "linkId")));

            // A manual connection joins two entities that exist and that the link does not connect yet.
            var addConnection = _Operations[Links + "/AddManualConnection"];
            On(Links, "AddManualConnection", a =>
            {
                var linkId = Id(a, "linkId");
                if (!AdapterEntities(Id(a, "adapterPartitionId")).Any(e => (Guid)e["EntityId"] == Id(a, "adapterEntityId")) || !PartitionEntities(Id(a, "lockerPartitionId")).ContainsKey(Id(a, "lockerEntityId")))
                {
                    throw new ApiStoreException(404, "The entities to connect do not exist.");
                }

                if (Children("Connection", linkId).OfType<JObject>().Any(c => (string)c["AdapterEntityId"] == (string)a["adapterEntityId"] || (string)c["LockerEntityId"] == (string)a["lockerEntityId"]))
                {
                    throw new ApiStoreException(409, "The link already connects one of the entities.");
                }

                addConnection(a);
            });
            On(Links, "GetManualConnectionsForLink", a => new JArray(Children("Connection", Id(a, "linkId")).OfType<JObject>().Where(c => (bool?)c["Manual"] ?? true).Select(c => c.DeepClone())));

            On("Entity", "SearchEntities", a => Search(IdentityBrokerEntities(Id(a, "partitionId")), a));
            On("LockerEntity", "SearchEntities", a => Search(PartitionEntities(Id(a, "partitionId")).Values.Select(entity => (JObject)entity.DeepClone()), a));
            On("LinkEntity", "GetConnectedAdapterEntities", a => LinkEntities(AdapterEntities(Id(a, "adapterId")), "AdapterEntityId", a, true));
            On("LinkEntity", "GetUnconnectedAdapterEntities", a => LinkEntities(AdapterEntities(Id(a, "adapterId")), "AdapterEntityId", a, false));
            On("LinkEntity", "GetConnectedLockerEntities", a => LinkEntities(PartitionEntities(Id(a, "lockerId")).Values.Select(e => (JObject)e.DeepClone()).ToList(), "LockerEntityId", a, true));
            On("LinkEntity", "GetUnconnectedLockerEntities", a => LinkEntities(PartitionEntities(Id(a, "lockerId")).Values.Select(e => (JObject)e.DeepClone()).ToList(), "LockerEntityId", a, false));

            On("ChangeTracking", "GetOriginRecords", a =>
            {
                var partitionId = Id(a, "partitionId");
                var entityId = Id(a, "entityId");
                var known = Table(Adapters).ContainsKey(partitionId) ? AdapterEntities(partitionId).Any(e => (Guid)e["EntityId"] == entityId) : PartitionEntities(partitionId).ContainsKey(entityId);
                // The service keeps no origin records of a value it does not hold.
                return known
                    ? OriginRecord(partitionId, entityId, Text(a, "field"), true, true)
                    : new JObject { { "ValueKey", new JObject { { "EntityId", entityId }, { "PartitionId", partitionId }, { "Field", Text(a, "field") } } }, { "Ancestors", new JArray() }, { "Descendants", new JArray() } };
            });

            // A locker entity as the entity views show it: its values as text, its times and its locker's schema.
            On("ChangeTracking", "GetPlugInEntityDisplayInformation", a =>
            {
                JObject entity;
                if (!PartitionEntities(Id(a, "partitionId")).TryGetValue(Id(a, "entityId"), out entity))
                {
                    throw new ApiStoreException(404, "The entity does not exist.");
                }

                var values = new JObject(((JObject)entity["Values"]).Properties().Select(p => new JProperty(p.Name, p.Value.Type == JTokenType.Null ? null : p.Value.Type == JTokenType.Array ? string.Join(", ", p.Value.Values<string>()) : (string)p.Value)));
                return new JObject { { "EntityDisplayValues", values }, { "EntityCreatedTime", entity["CreatedTime"] }, { "EntityModifiedTime", entity["ModifiedTime"] }, { "EntitySchema", Find(Lockers, Id(a, "partitionId"))["SchemaConfiguration"] } };
            });

            // The value types of the adapter and connector fields, as the entity tables ask for them.
            On(Adapters, "GetAdapterSchemaTypes", a => SchemaTypes(AdapterSchemaAfterChain(Id(a, "adapterId"))));
            On(Connectors, "GetConnectorSchemaTypes", a => SchemaTypes(Find(Connectors, Id(a, "connectorId"))["SchemaConfiguration"]));
        }

        private static JArray SchemaTypes(JToken schema)
        {
            var fields = schema == null || schema.Type != JTokenType.Object ? null : schema["Configurations"] as JObject;
            return new JArray((fields == null ? Enumerable.Empty<JObject>() : fields.Properties().Select(p => p.Value).OfType<JObject>())
                .Select(f => new JObject { { "Key", FieldName(f["FieldName"]) }, { "Value", ValueTypeOf((string)f["ValidatorFactoryName"]) } }).Cast<object>().ToArray());
        }
    }
}
