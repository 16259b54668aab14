// Stand-in for the Identity Broker service's HTTP API: the transformations of an adapter's chain, as the
// transformation editors of the web read, add and update them, and the adapter schema along the chain.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The transformation operations of the adapter area: each transformation of an adapter is a child
    /// { TransformationId, TransformationType, DisplayName, Comment, Extended } in the adapter's chain, in order.
    /// </summary>
    public partial class ApiStore
    {
        private const string TransformationChain = "Transformation";

        /// <summary>
        /// The operation name of each transformation type the editors add (Add/Update/Get{name}Transformation…)
        /// and the type (factory name) the transformation is stored under.
        /// </summary>
        private static readonly string[][] TransformationTypes =
        {
            new[] { "BusinessDayOffset", "BusinessDayOffsetFlag" },
            new[] { "Constant", "ConstantValue" },
            new[] { "Copy", "CopyAttribute" },
            new[] { "DistinguishedNameConverter", "Multivalue.GenerateDNs" },
            new[] { "ForeignMultivalueGroup", "Relation.Group.Multi" },
            new[] { "Group", "Elmerio.Transformations.Group" },
            new[] { "IsOperative", "IsOperative" },
            new[] { "Join", "Elmerio.Transformations.Join" },
            new[] { "MergeCollections", "Multivalue.Union" },
            new[] { "MultivalueGroup", "Relation.Multivalue.GenerateDNs" },
            new[] { "PowerShell", "PowerShell" },
            new[] { "Rename", "Move" },
            new[] { "TimeOffset", "TimeOffset" },
            new[] { "TimeOffsetFlag", "TimeOffsetFlag" }
        };

        /// <summary>
        /// The value type of each field type (schema field factory name) of the stand-in.
        /// </summary>
        private static readonly Dictionary<string, string> FieldValueTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "binary", "Binary" }, { "boolean", "Boolean" }, { "date", "Date" }, { "datetime", "DateTime" }, { "decimal", "Decimal" },
            { "dn", "DistinguishedName" }, { "double", "Double" }, { "guid", "Guid" }, { "int", "Integer" }, { "long", "Long" },
            { "short", "Int16" }, { "single", "Float" }, { "string", "String" }, { "time", "Time" }, { "timespan", "TimeSpan" },
            { "timestamp", "Timestamp" }
        };

        private void RegisterTransformations()
        {
            foreach (var pair in TransformationTypes)
            {
                var name = pair[0];
                var type = pair[1];
                On(Adapters, "Add" + name + "Transformation", a => new JValue(AddTransformation(Id(a, "adapterId"), Id(a, "previousTransformation"), type, Body(a, "transformationInformation"))));
                On(Adapters, "Update" + name + "Transformation", a => UpdateTransformation(Id(a, "adapterId"), Id(a, "transformationId"), type, Body(a, "transformationInformation")));
                On(Adapters, "Get" + name + "TransformationConfiguration", a => TransformationOfType(Id(a, "adapterId"), Id(a, "transformationId"), type).DeepClone());
            }

            On(Adapters, "GetTransformationConfiguration", a => FindTransformation(Id(a, "adapterId"), Id(a, "transformationId")).DeepClone());
            On(Adapters, "GetPreviousTransformationId", a => new JValue(PreviousTransformationId(Id(a, "adapterId"), Id(a, "transformationId"))));
            On(Adapters, "GetTransformationDescriptions", a => new JArray(TransformationTypes.Select(pair => new JObject { { "Name", pair[1] }, { "TransformationDisplayName", pair[1] } })));
            On(Adapters, "GetTransformationDescription", a =>
            {
                var type = TransformationTypes.Select(pair => pair[1]).FirstOrDefault(name => Ids(a, "transformationPlugInId").Contains(name));
                if (type == null)
                {
                    throw new ApiStoreException(404, "Transformation type " + string.Join(", ", Ids(a, "transformationPlugInId")) + " is not registered.");
                }

                return new JObject { { "Name", type }, { "TransformationDisplayName", type } };
            });
            On(Adapters, "GetAdapterSchemaAfterTransformation", a => SchemaAfterTransformation(Id(a, "adapterId"), Id(a, "transformationId")));
            On(Adapters, "GetAdapterSchemaTypesAtTransformation", a => SchemaTypes(SchemaAfterTransformation(Id(a, "adapterId"), Id(a, "transformationId"))));
            On(Adapters, "ValidateRelationship", a => ValidateRelationship(Id(a, "adapterId"), Id(a, "connectorId"), a["relationships"] as JArray));
            On(Adapters, "MoveTransformationUp", a => MoveTransformation(Id(a, "adapterId"), Id(a, "transformationId"), -1));
            On(Adapters, "MoveTransformationDown", a => MoveTransformation(Id(a, "adapterId"), Id(a, "transformationId"), 1));
            On(Adapters, "DeleteTransformation", a => { FindTransformation(Id(a, "adapterId"), Id(a, "transformationId")).Remove(); });
        }

        /// <summary>
        /// Moves a transformation one place towards the start (-1) or the end (1) of its chain; at either end it stays.
        /// </summary>
        private void MoveTransformation(Guid adapterId, Guid transformationId, int step)
        {
            var chain = Children(TransformationChain, adapterId);
            var transformation = FindTransformation(adapterId, transformationId);
            var target = chain.IndexOf(transformation) + step;
            if (target < 0 || target >= chain.Count)
            {
                return;
            }

            transformation.Remove();
            chain.Insert(target, transformation);
        }

        /// <summary>
        /// Adds a transformation after <paramref name="previousTransformationId"/> (empty: at the start of the chain).
        /// </summary>
        private Guid AddTransformation(Guid adapterId, Guid previousTransformationId, string type, JObject information)
        {
            Find(Adapters, adapterId);
            var chain = Children(TransformationChain, adapterId);
            var index = 0;
            if (previousTransformationId != Guid.Empty)
            {
                index = chain.IndexOf(FindTransformation(adapterId, previousTransformationId)) + 1;
            }

            var id = Guid.NewGuid();
            information["TransformationId"] = id;
            information["TransformationType"] = type;
            chain.Insert(index, information);
            return id;
        }

        /// <summary>
        /// Replaces the configuration of a transformation of the given type, keeping its place, id, type and names.
        /// </summary>
        private void UpdateTransformation(Guid adapterId, Guid transformationId, string type, JObject information)
        {
            var existing = TransformationOfType(adapterId, transformationId, type);
            existing["Extended"] = information["Extended"];
        }

        private JObject FindTransformation(Guid adapterId, Guid transformationId)
        {
            Find(Adapters, adapterId);
            var transformation = Children(TransformationChain, adapterId).OfType<JObject>().FirstOrDefault(item => (string)item["TransformationId"] == transformationId.ToString());
            if (transformation == null)
            {
                throw new ApiStoreException(404, "Transformation " + transformationId + " of adapter " + adapterId + " does not exist.");
            }

            return transformation;
        }

        /// <summary>
        /// A transformation read through the operation of one type: the join, group and is operative operations also
        /// read the older types their editors share.
        /// </summary>
        private JObject TransformationOfType(Guid adapterId, Guid transformationId, string type)
        {
            var transformation = FindTransformation(adapterId, transformationId);
            var stored = (string)transformation["TransformationType"] ?? string.Empty;
            var compatible = stored == type
                || (type == "Elmerio.Transformations.Join" && (stored.Contains("Relational") || stored.StartsWith("NextPlacement", StringComparison.Ordinal)))
                || (type == "Elmerio.Transformations.Group" && stored.StartsWith("Relation.Group", StringComparison.Ordinal) && stored != "Relation.Group.Multi")
                || (type == "IsOperative" && stored == "IsOperative.Inclusive");
            if (!compatible)
            {
                throw new ApiStoreException(400, "Transformation " + transformationId + " is a " + stored + " transformation, not " + type + ".");
            }

            return transformation;
        }

        private Guid PreviousTransformationId(Guid adapterId, Guid transformationId)
        {
            var chain = Children(TransformationChain, adapterId);
            var index = chain.IndexOf(FindTransformation(adapterId, transformationId));
            return index == 0 ? Guid.Empty : (Guid)chain[index - 1]["TransformationId"];
        }

        /// <summary>
        /// The adapter schema after a transformation (empty: before the first): the adapter's own schema, or its
        /// connector's when it has none, with the fields each transformation up to that one renames or writes.
        /// </summary>
        private JObject SchemaAfterTransformation(Guid adapterId, Guid transformationId)
        {
            var adapter = Find(Adapters, adapterId);
            var stored = adapter["SchemaConfiguration"] as JObject;
            Guid connectorId;
            if ((stored == null || !(stored["Configurations"] is JObject) || !((JObject)stored["Configurations"]).HasValues)
                && Guid.TryParse((string)adapter["BaseConnectorId"], out connectorId) && Table(Connectors).ContainsKey(connectorId))
            {
                stored = ConnectorSchema(connectorId);
            }

            var schema = Schema(stored, (string)adapter["ObjectClass"]);
            if (transformationId == Guid.Empty)
            {
                return schema;
            }

            FindTransformation(adapterId, transformationId);
            foreach (var transformation in Children(TransformationChain, adapterId).OfType<JObject>())
            {
                ApplyTransformation(schema, transformation);
                if ((string)transformation["TransformationId"] == transformationId.ToString())
                {
                    break;
                }
            }

            RebuildKeyIds(schema);
            return schema;
        }

        /// <summary>
        /// The adapter schema after its whole transformation chain.
        /// </summary>
        private JObject AdapterSchemaAfterChain(Guid adapterId)
        {
            var chain = Children(TransformationChain, adapterId).OfType<JObject>().ToList();
            return SchemaAfterTransformation(adapterId, chain.Count == 0 ? Guid.Empty : (Guid)chain.Last()["TransformationId"]);
        }

        /// <summary>
        /// The transformations of the chain that add or rename fields of the schema.
        /// </summary>
        private JArray SchemaContributions(Guid adapterId)
        {
            var schema = SchemaAfterTransformation(adapterId, Guid.Empty);
            var contributions = new JArray();
            foreach (var transformation in Children(TransformationChain, adapterId).OfType<JObject>())
            {
                var before = SchemaFields(schema, false);
                ApplyTransformation(schema, transformation);
                if (!SchemaFields(schema, false).SequenceEqual(before))
                {
                    contributions.Add(new JObject { { "TransformationId", transformation["TransformationId"] } });
                }
            }

            return contributions;
        }

        /// <summary>
        /// Adds a Move transformation at the end of the adapter's chain that renames each field of the schema after the
        /// chain to <paramref name="rename"/> of its name where that differs (and, when <paramref name="unique"/>, each
        /// field whose name an earlier field has in another case), numbered where the new name is taken.
        /// </summary>
        private void AddRenameTransformation(Guid adapterId, Func<string, string> rename, bool unique)
        {
            var names = SchemaFields(AdapterSchemaAfterChain(adapterId), false);
            var taken = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var moved = names.Where(name => rename(name) != name || (!taken.Add(name) && unique)).ToList();
            var mappings = new JArray();
            foreach (var name in moved)
            {
                var target = rename(name);
                for (var number = 2; !taken.Add(target); number++)
                {
                    target = rename(name) + number;
                }

                mappings.Add(new JObject { { "SourceColumn", name }, { "TargetColumn", target } });
            }

            if (mappings.Count > 0)
            {
                var chain = Children(TransformationChain, adapterId);
                var last = chain.Count == 0 ? Guid.Empty : (Guid)chain.Last()["TransformationId"];
                AddTransformation(adapterId, last, "Move", new JObject { { "DisplayName", "Move" }, { "Extended", new JObject { { "ColumnMappings", mappings } } } });
            }
        }

        private static void ApplyTransformation(JObject schema, JObject transformation)
        {
            var extended = transformation["Extended"] as JObject ?? new JObject();
            switch ((string)transformation["TransformationType"])
            {
                case "Move":
                    foreach (var mapping in Items(extended["ColumnMappings"]))
                    {
                        var field = Field(schema, (string)mapping["SourceColumn"]);
                        if (field != null)
                        {
                            field["FieldName"] = mapping["TargetColumn"];
                        }
                    }

                    break;
                case "ConstantValue":
                    AddField(schema, (string)extended["TargetKey"], FieldValueTypes.Where(pair => pair.Value == (string)extended["ValueType"]).Select(pair => pair.Key).FirstOrDefault() ?? "string");
                    break;
                case "CopyAttribute":
                    foreach (var mapping in Items(extended["AttributeMappings"]))
                    {
                        var source = Field(schema, (string)mapping["SourceColumn"]);
                        AddField(schema, (string)mapping["TargetColumn"], source == null ? "string" : (string)source["ValidatorFactoryName"]);
                    }

                    break;
                case "TimeOffset":
                    AddField(schema, (string)(extended["ColumnMapping"] ?? new JObject())["TargetColumn"], "datetime");
                    break;
                case "TimeOffsetFlag":
                    AddField(schema, (string)(extended["ColumnMapping"] ?? new JObject())["TargetColumn"], "string");
                    break;
                case "BusinessDayOffsetFlag":
                    AddField(schema, (string)(extended["AttributeMapping"] ?? new JObject())["TargetColumn"], "string");
                    break;
                case "IsOperative":
                    AddField(schema, (string)extended["Destination"], "string");
                    break;
                case "Multivalue.Union":
                    AddField(schema, (string)extended["TargetColumn"], "string.multi");
                    break;
                case "Multivalue.GenerateDNs":
                    AddField(schema, (string)extended["GroupedTarget"], (bool?)extended["FlattenToSingleValue"] == true ? "dn" : "dn.multi");
                    break;
                case "Elmerio.Transformations.Join":
                    foreach (var mapping in Items(extended["Mappings"]))
                    {
                        AddField(schema, (string)mapping["TargetColumn"], "string");
                    }

                    if ((bool?)extended["MapRelationshipDistinguishedName"] == true)
                    {
                        AddField(schema, (string)extended["DistinguishedNameTarget"], "dn");
                    }

                    break;
                case "Elmerio.Transformations.Group":
                    AddField(schema, (string)extended["Target"], (bool?)extended["GenerateDistinguishedNames"] == true ? "dn.multi" : "string.multi");
                    break;
                case "Relation.Multivalue.GenerateDNs":
                case "Relation.Group.Multi":
                    AddField(schema, (string)extended["GroupTarget"], (bool?)extended["GenerateDistinguishedNames"] == true ? "dn.multi" : "string.multi");
                    break;
            }
        }

        /// <summary>
        /// The values of an adapter entity after a transformation: a Move renames fields, a Copy copies them and a
        /// ConstantValue sets its field (the fields <see cref="ApplyTransformation"/> gives the schema for them); the fields
        /// the other types add get no value here.
        /// </summary>
        private static void ApplyTransformationToValues(JObject values, JObject transformation)
        {
            var extended = transformation["Extended"] as JObject ?? new JObject();
            var type = (string)transformation["TransformationType"];
            if (type == "ConstantValue" && !string.IsNullOrEmpty((string)extended["TargetKey"]))
            {
                values[(string)extended["TargetKey"]] = extended["Value"] == null ? JValue.CreateNull() : extended["Value"].DeepClone();
            }

            var mappings = type == "Move" ? extended["ColumnMappings"] : type == "CopyAttribute" ? extended["AttributeMappings"] : null;
            foreach (var mapping in Items(mappings))
            {
                var source = values.Property((string)mapping["SourceColumn"] ?? string.Empty);
                var target = (string)mapping["TargetColumn"];
                if (source != null && !string.IsNullOrEmpty(target))
                {
                    if (type == "Move")
                    {
                        source.Remove();
                    }

                    values[target] = source.Value.DeepClone();
                }
            }
        }

        private static IEnumerable<JObject> Items(JToken list)
        {
            return list is JArray ? ((JArray)list).OfType<JObject>() : Enumerable.Empty<JObject>();
        }

        private static JObject Field(JObject schema, string fieldName)
        {
            return ((JObject)schema["Configurations"]).Properties().Select(field => field.Value).OfType<JObject>().FirstOrDefault(field => (string)field["FieldName"] == fieldName);
        }

        private static void AddField(JObject schema, string fieldName, string fieldType)
        {
            if (string.IsNullOrEmpty(fieldName) || Field(schema, fieldName) != null)
            {
                return;
            }

            // The id comes from the name, so each computation of the schema gives the field the same id.
            var id = new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(fieldName)));
            schema["Configurations"][id.ToString()] = new JObject
            {
                { "Id", id },
                { "FieldName", fieldName },
                { "Key", false },
                { "ReadOnly", true },
                { "Required", false },
                { "ValidatorFactoryName", fieldType }
            };
        }

        /// <summary>
        /// The value type of each field of a schema, from its field type.
        /// </summary>
        private static JArray SchemaTypes(JObject schema)
        {
            return new JArray(((JObject)schema["Configurations"]).Properties().Select(field => field.Value).OfType<JObject>()
                .Select(field => new JObject { { "Key", field["FieldName"] }, { "Value", ValueTypeOf(field) } }));
        }

        private static string ValueTypeOf(JObject field)
        {
            if (field == null)
            {
                return "Unknown";
            }

            var fieldType = (string)field["ValidatorFactoryName"] ?? string.Empty;
            var multi = fieldType.EndsWith(".multi", StringComparison.OrdinalIgnoreCase);
            string valueType;
            if (!FieldValueTypes.TryGetValue(multi ? fieldType.Substring(0, fieldType.Length - ".multi".Length) : fieldType, out valueType))
            {
                return "Unknown";
            }

            return multi ? valueType + ", MultiValue" : valueType;
        }

        /// <summary>
        /// Checks each relationship: the adapter field (in the schema after the whole chain) and the connector's field
        /// exist and are of one type.
        /// </summary>
        private JObject ValidateRelationship(Guid adapterId, Guid connectorId, JArray relationships)
        {
            var adapterSchema = AdapterSchemaAfterChain(adapterId);
            var connectorSchema = ConnectorSchema(connectorId);
            var failing = new JArray();
            foreach (var relationship in Items(relationships))
            {
                var sourceType = ValueTypeOf(Field(adapterSchema, (string)relationship["SourceColumn"]));
                var relationshipType = ValueTypeOf(Field(connectorSchema, (string)relationship["RelationshipColumn"]));
                if (sourceType == "Unknown" || sourceType != relationshipType)
                {
                    failing.Add(new JObject
                    {
                        { "SourceColumn", relationship["SourceColumn"] },
                        { "SourceColumnType", sourceType },
                        { "RelationshipColumn", relationship["RelationshipColumn"] },
                        { "RelationshipColumnType", relationshipType }
                    });
                }
            }

            return new JObject { { "Result", failing.Count == 0 }, { "FailingRelationships", failing } };
        }
    }
}
