// Stand-in for the Identity Broker service's HTTP API: how it reads the adapter configuration the web sends.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using System.Linq;
    using Newtonsoft.Json.Linq;
    using ZenmeDor.IO;

    /// <summary>
    /// The adapter configuration body of AddAdapter/UpdateAdapter, and the adapter page operations
    /// (schema, runtime operations, transformation lists).
    /// </summary>
    public partial class ApiStore
    {
        /// <summary>
        /// The field types (schema field factories) the service offers.
        /// </summary>
        private static readonly string[] FieldDefinitionNames =
        {
            "binary", "boolean", "boolean.multi", "date", "date.multi", "datetime", "datetime.multi", "decimal", "decimal.multi",
            "dn", "dn.multi", "double", "double.multi", "guid", "guid.multi", "int", "int.multi", "long", "long.multi",
            "short", "short.multi", "single", "single.multi", "string", "string.multi", "time", "time.multi",
            "timespan", "timespan.multi", "timestamp", "timestamp.multi"
        };

        /// <summary>
        /// A schema as the API sends it: fields by id, field ids by name, object class and errors,
        /// filled in from what is stored.
        /// </summary>
        private static JObject Schema(JToken stored, string objectClass)
        {
            var schema = stored as JObject == null ? new JObject() : (JObject)stored.DeepClone();
            if (schema["Configurations"] == null || schema["Configurations"].Type != JTokenType.Object)
            {
                schema["Configurations"] = new JObject();
            }

            if (schema["KeyIds"] == null || schema["KeyIds"].Type != JTokenType.Object)
            {
                var keyIds = new JObject();
                foreach (var field in ((JObject)schema["Configurations"]).Properties())
                {
                    keyIds[(string)field.Value["FieldName"] ?? field.Name] = field.Name;
                }

                schema["KeyIds"] = keyIds;
            }

            if (schema["ObjectClass"] == null)
            {
                schema["ObjectClass"] = objectClass;
            }

            if (schema["Errors"] == null || schema["Errors"].Type != JTokenType.Array)
            {
                schema["Errors"] = new JArray();
            }

            return schema;
        }

        private JObject AdapterOperationStatistics(Guid adapterId)
        {
            return (JObject)Find(AdapterStatisticsTable, adapterId)["CurrentOperationStatistics"];
        }

        /// <summary>
        /// The operations of the adapter pages the other registrations leave out.
        /// </summary>
        private void RegisterAdapterOperations()
        {
            On(Connectors, "AvailableConnectorFieldDefinitions", a => new JArray(FieldDefinitionNames.Select(name => new JObject
            {
                { "Name", name },
                { "DisplayName", name },
                { "Type", name.EndsWith(".multi", StringComparison.Ordinal) ? "MultiFlag" : "None" }
            })));
            On(Adapters, "GetAdapterInhibited", a => new JValue((bool?)Find(Adapters, Id(a, "adapterId"))["Inhibited"] ?? false));
            On(Adapters, "GetAdapterSchemaConfiguration", a => AdapterSchemaAfterChain(Id(a, "adapterId")));
            On(Adapters, "GetTransformationSchemaContributions", a => SchemaContributions(Id(a, "adapterId")));
            On(Adapters, "GetIllegalFieldNames", a => new JArray(SchemaFields(AdapterSchemaAfterChain(Id(a, "adapterId")), false).Where(name => string.IsNullOrEmpty(name) || LdapAttributeDescription.IsInvalidLdapAttributeName(name))));
            On(Adapters, "GetNonUniqueFieldNames", a => new JArray(SchemaFields(AdapterSchemaAfterChain(Id(a, "adapterId")), false)
                .GroupBy(name => name, StringComparer.OrdinalIgnoreCase).Where(names => names.Count() > 1).SelectMany(names => names)));
            On(Adapters, "AddLdapCompliantMoveTransformation", a => AddRenameTransformation(Id(a, "adapterId"), LdapAttributeDescription.StripInvalidCharacters, false));
            On(Adapters, "AddLegalFieldNameMoveTransformation", a => AddRenameTransformation(Id(a, "adapterId"), LdapAttributeDescription.StripInvalidCharacters, false));
            On(Adapters, "AddUniqueFieldNameMoveTransformation", a => AddRenameTransformation(Id(a, "adapterId"), name => name, true));
            On(Adapters, "ClearChanges", a => { AdapterOperationStatistics(Id(a, "adapterId"))["PendingChanges"] = 0; });
            On(Adapters, "SimulateChanges", a =>
            {
                var statistics = AdapterOperationStatistics(Id(a, "adapterId"));
                statistics["PendingChanges"] = (int?)statistics["EntityCount"] ?? 0;
            });
            On(Adapters, "ClearContext", a =>
            {
                var statistics = AdapterOperationStatistics(Id(a, "adapterId"));
                statistics["EntityCount"] = 0;
                statistics["PendingChanges"] = 0;
            });
            On(Adapters, "ChangesAvailableForAdapter", a => new JValue(((int?)AdapterOperationStatistics(Id(a, "adapterId"))["PendingChanges"] ?? 0) > 0));
            On(Adapters, "CopyLdapAdapter", a =>
            {
                var copy = (JObject)Find(Adapters, Id(a, "adapterId")).DeepClone();
                var id = Guid.NewGuid();
                copy["AdapterId"] = id;
                copy["AdapterName"] = Text(a, "name");
                copy["ContainerName"] = Text(a, "containerName");
                copy["ObjectClass"] = Text(a, "objectClass");
                Table(Adapters)[id] = copy;
                Table(AdapterStatisticsTable)[id] = NewAdapterStatistics(id);
            });
        }

        /// <summary>
        /// Reads the adapter configuration (ZenmeDor.AdapterRemotingConfiguration): its ObjectClass comes as a list of
        /// object classes, of which the adapter keeps the first; the schema and image it carries are not kept; the
        /// name of its connector is added for the lists.
        /// </summary>
        private JObject AdapterBody(JObject arguments)
        {
            var adapter = Body(arguments, "adapterConfiguration");
            var objectClasses = adapter["ObjectClass"] as JArray;
            if (objectClasses != null)
            {
                adapter["ObjectClass"] = objectClasses.Select(objectClass => (string)objectClass).FirstOrDefault();
            }

            adapter.Remove("AdapterSchema");
            adapter.Remove("AdapterImage");
            JObject connector;
            Guid connectorId;
            if (Guid.TryParse((string)adapter["BaseConnectorId"], out connectorId) && Table(Connectors).TryGetValue(connectorId, out connector))
            {
                adapter["BaseConnectorName"] = connector["DisplayName"];
            }

            return adapter;
        }
    }
}
