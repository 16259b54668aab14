// Stand-in for the Identity Broker service's HTTP API: the connector operations of the connector pages
// (jobs, timing toggles, copying, schema rows and schema providers) over the in-memory tables.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The operations of the connector pages the other registrations leave out.
    /// </summary>
    public partial class ApiStore
    {
        /// <summary>
        /// What each kind of connector can do beside importing all entities: poll for changes, save and delete entities.
        /// </summary>
        private static readonly Dictionary<string, bool[]> ConnectorAbilities = new Dictionary<string, bool[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "Elmerio.Connectors.CSV", new[] { false, false, false } },
            { "Elmerio.Connectors.Direct", new[] { true, true, true } },
            { "Elmerio.Connectors.PowerShell", new[] { true, true, true } },
            { "Elmerio.Connectors.Placeholder", new[] { false, false, false } }
        };

        /// <summary>
        /// The connector factories of the stand-in: the kinds its Add…Connector operations make.
        /// </summary>
        private static readonly string[][] ConnectorFactoryNames =
        {
            new[] { "Elmerio.Connectors.CSV", "CSV file", "Reads entities from a comma separated file." },
            new[] { "Elmerio.Connectors.Direct", "Database", "Reads and writes entities in a database table." },
            new[] { "Elmerio.Connectors.PowerShell", "PowerShell", "Runs scripts that read and write entities." },
            new[] { "Elmerio.Connectors.Placeholder", "Placeholder", "Holds entities for adapters without a source." }
        };

        private void RegisterConnectorOperations()
        {
            On(Connectors, "GetRegisteredConnectorFactories", a => new JArray(ConnectorFactoryNames.Select(factory => new JObject { { "Name", factory[0] }, { "DisplayName", factory[1] }, { "Description", factory[2] } })));
            On(Connectors, "GetConnectorDescription", a => new JArray(ConnectorFactoryNames.Where(factory => Ids(a, "connectorPlugInId").Contains(factory[0])).Select(factory => factory[2])));
            // A connector's schema always carries its rows, key identifiers and errors, even before the first row.
            On(Connectors, "GetConnector", a => ConnectorWithSchema(Id(a, "id")).DeepClone());
            On(Connectors, "GetConnectorSchema", a => ConnectorSchema(Id(a, "id")).DeepClone());
            // StartImportAll and StartPollChanges in this stub read no entities. They only record
            // a completed run on the connector's statistics straight away. The service instead
            // starts an import from the connector's source.
            On(Connectors, "StartImportAll", a => { Find(ConnectorStatisticsTable, Id(a, "id"))["LastImportAllRun"] = CompletedRun(0); });
            On(Connectors, "StartPollChanges", a => { Find(ConnectorStatisticsTable, Id(a, "id"))["LastImportChangesRun"] = CompletedRun(0); });
            On(Connectors, "CancelConnectorImport", a => { Find(ConnectorStatisticsTable, Id(a, "id"))["CurrentOperationStatistics"]["Running"] = false; });
            var abilities = new[] { "Polling", "Saving", "Deleting" };
            for (var index = 0; index < abilities.Length; index++)
            {
                var ability = index;
                On(Connectors, "ConnectorSupports" + abilities[index], a =>
                {
                    bool[] can;
                    return new JValue(ConnectorAbilities.TryGetValue((string)Find(Connectors, Id(a, "id"))["ConnectorType"] ?? string.Empty, out can) && can[ability]);
                });
            }

            foreach (var kind in new[] { "Polling", "GetAllEntities" })
            {
                var timings = kind + "Timing";
                On(Connectors, "Toggle" + kind + "TimingEnabled", a =>
                {
                    var timing = Children(timings, Id(a, "connectorId")).OfType<JObject>().FirstOrDefault(t => (string)t["TimingId"] == (string)a["timingId"]);
                    if (timing == null)
                    {
                        throw new ApiStoreException(404, "Timing " + a["timingId"] + " does not exist.");
                    }

                    timing["TimingState"] = (bool)a["enabled"];
                });
            }

            On(Connectors, "CopyConnector", a =>
            {
                var sourceId = Id(a, "id");
                var id = Guid.NewGuid();
                var copy = (JObject)Find(Connectors, sourceId).DeepClone();
                copy["ConnectorId"] = id;
                copy["DisplayName"] = Text(a, "name");
                Table(Connectors)[id] = copy;
                JObject details;
                if (Table(ConnectorDetails).TryGetValue(sourceId, out details))
                {
                    details = (JObject)details.DeepClone();
                    details["ConnectorId"] = id;
                    details["DisplayName"] = copy["DisplayName"];
                    Table(ConnectorDetails)[id] = details;
                }

                Table(ConnectorStatisticsTable)[id] = NewConnectorStatistics(id);
            });

            // The schema of a connector: its rows by row identifier, and the row identifier of each field name.
            On(Connectors, "GetSchemaRow", a =>
            {
                var row = ConnectorSchema(Id(a, "connectorId"))["Configurations"][(string)a["rowKey"]];
                if (row == null)
                {
                    throw new ApiStoreException(404, "Schema row " + a["rowKey"] + " does not exist.");
                }

                return row.DeepClone();
            });
            On(Connectors, "AddConnectorSchemaRow", a =>
            {
                var row = Body(a, "entitySchemaRowConfiguration");
                Guid rowId;
                if (!Guid.TryParse((string)row["Id"], out rowId) || rowId == Guid.Empty)
                {
                    row["Id"] = Guid.NewGuid();
                }

                PutSchemaRow(Id(a, "id"), row);
            });
            On(Connectors, "UpdateConnectorSchemaRow", a => PutSchemaRow(Id(a, "id"), Body(a, "entitySchemaRowConfiguration")));
            On(Connectors, "DeleteConnectorSchemaRow", a => DeleteSchemaRows(Id(a, "connectorId"), new[] { (string)a["schemaKey"] }));
            On(Connectors, "DeleteConnectorSchemaRows", a => DeleteSchemaRows(Id(a, "connectorId"), Ids(a, "schemaKeys")));
            foreach (var field in new[] { new[] { "FactoryName", "ValidatorFactoryName", "rowFactoryName" }, new[] { "Key", "Key", "key" }, new[] { "Name", "FieldName", "updatedName" }, new[] { "ReadOnly", "ReadOnly", "readOnly" }, new[] { "Required", "Required", "required" } })
            {
                var names = field;
                On(Connectors, "UpdateConnectorSchemaRow" + names[0], a =>
                {
                    var connectorId = Id(a, "connectorId");
                    var row = (JObject)ConnectorSchema(connectorId)["Configurations"][(string)a["rowId"]];
                    if (row == null)
                    {
                        throw new ApiStoreException(404, "Schema row " + a["rowId"] + " does not exist.");
                    }

                    var value = a[names[2]];
                    row[names[1]] = value != null && value.Type == JTokenType.Array ? new JValue(string.Concat(value.Values<string>())) : value;
                    PutSchemaRow(connectorId, (JObject)row.DeepClone());
                });
            }

            // No connector kind of the stand-in has a fixed schema. A local CSV connector has one schema provider:
            // the header line of its file, each column a string field.
            On(Connectors, "FixedSchema", a => Schema(null, null));
            On(Connectors, "RevertToFixedSchema", a => { Find(Connectors, Id(a, "id"))["SchemaConfiguration"] = Schema(null, null); });
            On(Connectors, "GetSchemaProviders", a => new JArray(CsvHeader(Id(a, "id")) == null
                ? new object[0]
                : new object[] { new JObject { { "Name", CsvHeaderProvider }, { "DisplayName", "CSV file header" } } }));
            On(Connectors, "SchemaProviderMergeResult", a =>
            {
                var connectorId = Id(a, "id");
                var header = ProviderFields(connectorId, Text(a, "providerName"));
                var rows = ((JObject)ConnectorSchema(connectorId)["Configurations"]).Properties().Select(row => (JObject)row.Value).ToList();
                return new JObject
                {
                    { "NewFieldConfigurations", new JArray(header.Where(field => rows.All(row => (string)row["FieldName"] != field)).Select(NewStringRow)) },
                    { "IntersectionFieldConfigurations", new JArray(rows.Where(row => header.Contains((string)row["FieldName"]))) },
                    { "ExistingFieldConfigurations", new JArray(rows.Where(row => !header.Contains((string)row["FieldName"]))) }
                };
            });
            On(Connectors, "ApplySchemaProvider", a =>
            {
                var connectorId = Id(a, "id");
                var header = ProviderFields(connectorId, Text(a, "providerName"));
                var existing = ((JObject)ConnectorSchema(connectorId)["Configurations"]).Properties().Select(row => (string)row.Value["FieldName"]).ToList();
                foreach (var field in Ids(a, "appliedFields").Where(field => header.Contains(field) && !existing.Contains(field)))
                {
                    PutSchemaRow(connectorId, NewStringRow(field));
                }
            });
        }

        private const string CsvHeaderProvider = "CsvHeader";

        /// <summary>
        /// The column names of the header line of a local CSV connector's file, or null when the connector has no readable file.
        /// </summary>
        private string[] CsvHeader(Guid connectorId)
        {
            JObject details;
            if ((string)Find(Connectors, connectorId)["ConnectorType"] != "Elmerio.Connectors.CSV" || !Table(ConnectorDetails).TryGetValue(connectorId, out details))
            {
                return null;
            }

            var extended = details["Extended"] as JObject;
            var path = extended == null ? null : (string)extended["Path"];
            if (extended == null || !((bool?)extended["Local"] ?? false) || string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
            {
                return null;
            }

            var header = System.IO.File.ReadLines(path).FirstOrDefault() ?? string.Empty;
            return header.Split(',').Select(column => column.Trim().Trim('"')).Where(column => column.Length > 0).ToArray();
        }

        private string[] ProviderFields(Guid connectorId, string providerName)
        {
            var header = providerName == CsvHeaderProvider ? CsvHeader(connectorId) : null;
            if (header == null)
            {
                throw new ApiStoreException(404, "Schema provider " + providerName + " does not exist for connector " + connectorId + ".");
            }

            return header;
        }

        /// <summary>
        /// A text field as the service gives it: the "string" validator, whose settings (it reads only MaxLength) set no limit.
        /// </summary>
        private static JObject NewStringRow(string fieldName)
        {
            return new JObject { { "Id", Guid.NewGuid() }, { "FieldName", fieldName }, { "Key", false }, { "ReadOnly", false }, { "Required", false }, { "ValidatorFactoryName", "string" }, { "ValidatorInformation", new JObject() } };
        }

        private JObject ConnectorWithSchema(Guid connectorId)
        {
            var connector = Find(Connectors, connectorId);
            connector["SchemaConfiguration"] = Schema(connector["SchemaConfiguration"], null);
            return connector;
        }

        private JObject ConnectorSchema(Guid connectorId)
        {
            return (JObject)ConnectorWithSchema(connectorId)["SchemaConfiguration"];
        }

        private void PutSchemaRow(Guid connectorId, JObject row)
        {
            var schema = ConnectorSchema(connectorId);
            var rowId = (string)row["Id"];
            var fieldName = (string)row["FieldName"];
            var clash = ((JObject)schema["Configurations"]).Properties().FirstOrDefault(other => other.Name != rowId && (string)other.Value["FieldName"] == fieldName);
            if (clash != null)
            {
                throw new ApiStoreException(409, "The connector already has a field " + fieldName + ".");
            }

            schema["Configurations"][rowId] = row;
            RebuildKeyIds(schema);
        }

        private void DeleteSchemaRows(Guid connectorId, IEnumerable<string> rowIds)
        {
            var schema = ConnectorSchema(connectorId);
            foreach (var rowId in rowIds)
            {
                ((JObject)schema["Configurations"]).Remove(rowId);
            }

            RebuildKeyIds(schema);
        }

        private static void RebuildKeyIds(JObject schema)
        {
            var keyIds = new JObject();
            foreach (var row in ((JObject)schema["Configurations"]).Properties())
            {
                keyIds[(string)row.Value["FieldName"] ?? row.Name] = row.Name;
            }

            schema["KeyIds"] = keyIds;
        }
    }
}
