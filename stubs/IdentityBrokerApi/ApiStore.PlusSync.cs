// Stand-in for the Identity Broker service's HTTP API: the Connect (Plus) link operations of the
// synchronisation engine (provisioning flags and tasks, schedules, runs, pending changes, field
// priorities, bulk mappings) and the locker schema types, kept in memory.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The link synchronisation operations of the stand-in.
    /// </summary>
    public partial class ApiStore
    {
        private const string LinkProvisioningTable = "LinkProvisioning";

        private const string PriorityTable = "PartitionPriority";

        private static JObject NewLinkRun()
        {
            return new JObject { { "Started", null }, { "Completed", null }, { "Duration", null }, { "Running", false }, { "Errored", null }, { "ErrorMessage", null }, { "TotalCount", 0 }, { "DelayedCount", 0 }, { "DeniedCount", 0 }, { "IncompleteCount", 0 } };
        }

        private JObject LinkProvisioning(Guid linkId)
        {
            Find(Links, linkId);
            JObject provisioning;
            if (!Table(LinkProvisioningTable).TryGetValue(linkId, out provisioning))
            {
                provisioning = new JObject
                {
                    { "Inbound", new JObject { { "ProvisionOnSourceCreate", false }, { "DeprovisionOnSourceDelete", false } } },
                    { "Outbound", new JObject { { "ProvisionOnSourceCreate", false }, { "DeprovisionOnSourceDelete", false } } },
                };
                Table(LinkProvisioningTable)[linkId] = provisioning;
            }

            return provisioning;
        }

        private JObject LockerStatistics(Guid lockerId)
        {
            var statistics = Find(LockerStatisticsTable, lockerId);
            if (statistics["LastUpdateRun"] == null)
            {
                statistics["LastUpdateRun"] = new JObject { { "Started", null }, { "Completed", null }, { "Duration", null }, { "Succeeded", null }, { "UpdatedCount", 0 }, { "ErrorMessage", null } };
            }

            return statistics;
        }

        private JObject LinkStatistics(Guid linkId)
        {
            var statistics = Find(LinkStatisticsTable, linkId);
            foreach (var run in new[] { "AdapterToLockerBaselineRun", "AdapterToLockerChangesRun", "LockerToAdapterBaselineRun", "LockerToAdapterChangesRun" })
            {
                if (statistics[run] == null)
                {
                    statistics[run] = NewLinkRun();
                }
            }

            return statistics;
        }

        private void Synchronize(Guid linkId, string kind)
        {
            // A run takes the link's pending changes in each direction: they are counted into the
            // run and leave the pending lists. A disabled link does not run.
            var link = Find(Links, linkId);
            if (!(bool)(link["Enabled"] ?? false))
            {
                throw new ApiStoreException(409, "Link " + linkId + " is disabled.");
            }

            var statistics = LinkStatistics(linkId);
            foreach (var direction in new[] { "AdapterToLocker", "LockerToAdapter" })
            {
                var changes = Children(direction == "AdapterToLocker" ? "IncomingChange" : "OutgoingChange", linkId);
                // Each run is recorded as starting and completing at the same instant with zero
                // duration, and its changes are only counted and dropped, never applied to an
                // adapter or locker; the service's own synchronisation carries the changes across
                // and takes time to do so.
                var now = DateTime.UtcNow;
                var run = NewLinkRun();
                run["Started"] = now;
                run["Completed"] = now;
                run["Duration"] = TimeSpan.Zero.ToString("c");
                run["TotalCount"] = changes.Count;
                statistics[direction + kind + "Run"] = run;
                changes.Clear();
            }

            statistics["PendingIncomingSyncChangesCount"] = 0;
            statistics["PendingOutgoingSyncChangesCount"] = 0;
        }

        private JArray ProvisioningTasks(JObject a)
        {
            Find(Links, Id(a, "linkId"));
            return Children("ProvisioningTask/" + (bool)a["incoming"] + "/" + (string)a["step"], Id(a, "linkId"));
        }

        private JObject ProvisioningTask(JObject a)
        {
            var task = ProvisioningTasks(a).OfType<JObject>().FirstOrDefault(t => (string)t["Key"] == (string)a["taskId"]);
            if (task == null)
            {
                throw new ApiStoreException(404, "Provisioning task " + a["taskId"] + " does not exist.");
            }

            return task;
        }

        private void MoveProvisioningTask(JObject a, int step)
        {
            var tasks = ProvisioningTasks(a);
            var task = ProvisioningTask(a);
            var index = tasks.IndexOf(task);
            var target = index + step;
            if (target < 0 || target >= tasks.Count)
            {
                return;
            }

            task.Remove();
            tasks.Insert(target, task);
        }

        private JObject FieldPriority(Guid partitionId, string field)
        {
            // The partitions that can give a locker field its value are the adapters of the
            // locker's links, and an adapter field's the lockers of the adapter's links; those
            // without a place in the priority list are unset.
            JObject priority;
            if (!Table(PriorityTable).TryGetValue(partitionId, out priority))
            {
                priority = new JObject { { "FieldPriorities", new JArray() } };
                Table(PriorityTable)[partitionId] = priority;
            }

            var fields = (JArray)priority["FieldPriorities"];
            var entry = fields.OfType<JObject>().FirstOrDefault(f => FieldName(f["Field"]) == field);
            if (entry == null)
            {
                entry = new JObject { { "Field", new JObject { { "ValueName", field } } }, { "Priorities", new JArray() } };
                fields.Add(entry);
            }

            var set = entry["Priorities"].Values<string>().ToList();
            entry["UnsetPriorities"] = new JArray(Table(Links).Values.Where(l => (string)l["LockerId"] == partitionId.ToString()).Select(l => (string)l["AdapterId"])
                .Concat(Table(Links).Values.Where(l => (string)l["AdapterId"] == partitionId.ToString()).Select(l => (string)l["LockerId"])).Distinct().Where(id => !set.Contains(id)).Cast<object>().ToArray());
            return entry;
        }

        private static string FieldName(JToken field)
        {
            // A field comes as its name, as an object with its ValueName, or as a one-name list.
            if (field is JArray)
            {
                field = ((JArray)field).FirstOrDefault();
            }

            return field == null ? null : field.Type == JTokenType.Object ? (string)field["ValueName"] : (string)field;
        }

        private void RegisterPlusSynchronisation()
        {
            On(Links, "GetProvisioningInformation", a => LinkProvisioning(Id(a, "linkId")).DeepClone());
            On(Links, "SetProvisioningStatus", a =>
            {
                var direction = (JObject)LinkProvisioning(Id(a, "linkId"))[(bool)a["incoming"] ? "Inbound" : "Outbound"];
                direction[(bool)a["provisioning"] ? "ProvisionOnSourceCreate" : "DeprovisionOnSourceDelete"] = (bool)a["enabled"];
            });

            foreach (var kind in new[] { "Baseline", "Changes" })
            {
                var name = kind;
                var timings = name + "Timing";
                On(Links, "Get" + name + "SynchronizeTimings", a => { Find(Links, Id(a, "linkId")); return Children(timings, Id(a, "linkId")).DeepClone(); });
                On(Links, "Add" + name + "SynchronizeTiming", a =>
                {
                    var timing = Body(a, "timing");
                    timing["TimingState"] = timing["TimingState"] ?? true;
                    Find(Links, Id(a, "linkId"));
                    AddChild(timings, Id(a, "linkId"), timing, "TimingId");
                });
                On(Links, "Update" + name + "SynchronizeTiming", a => UpdateChild(timings, Id(a, "linkId"), Body(a, "timing"), "TimingId"));
                On(Links, "Delete" + name + "SynchronizeTiming", a => RemoveChildren(timings, Id(a, "linkId"), new[] { (string)a["timingId"] }, "TimingId"));
                On(Links, "Get" + name + "SynchronizeNextRun", a => NextRuns(new JArray(Children(timings, Id(a, "id")).OfType<JObject>().Where(t => (bool)(t["TimingState"] ?? true)))));
                On(Links, "Is" + name + "SynchronizeFailing", a =>
                {
                    var statistics = LinkStatistics(Id(a, "linkId"));
                    var messages = new[] { "AdapterToLocker", "LockerToAdapter" }.Select(d => statistics[d + name + "Run"]).Where(r => r["Errored"] != null && r["Errored"].Type != JTokenType.Null).Select(r => (string)r["ErrorMessage"]).ToArray();
                    return new JObject { { "FailureResultType", messages.Any() ? "Error" : "Info" }, { "FailureMessages", new JArray(messages.Cast<object>().ToArray()) } };
                });
            }

            On(Links, "ToggleBaselineTimingEnabled", a => { Children("BaselineTiming", Id(a, "linkId")).OfType<JObject>().Single(t => (string)t["TimingId"] == (string)a["timingId"])["TimingState"] = (bool)a["enabled"]; });
            On(Links, "ToggleChangePollingTimingEnabled", a => { Children("ChangesTiming", Id(a, "linkId")).OfType<JObject>().Single(t => (string)t["TimingId"] == (string)a["timingId"])["TimingState"] = (bool)a["enabled"]; });

            On(Links, "LinkBaselineSynchronize", a => Synchronize(Id(a, "linkId"), "Baseline"));
            On(Links, "LinkChangesSynchronize", a => Synchronize(Id(a, "linkId"), "Changes"));
            On(Links, "ClearPendingSynchronizeChanges", a =>
            {
                var statistics = LinkStatistics(Id(a, "linkId"));
                Children("IncomingChange", Id(a, "linkId")).Clear();
                Children("OutgoingChange", Id(a, "linkId")).Clear();
                statistics["PendingIncomingSyncChangesCount"] = 0;
                statistics["PendingOutgoingSyncChangesCount"] = 0;
            });
            On(Links, "GetIncomingChanges", a => { Find(Links, Id(a, "linkId")); return Children("IncomingChange", Id(a, "linkId")).DeepClone(); });
            On(Links, "GetOutgoingChanges", a => { Find(Links, Id(a, "linkId")); return Children("OutgoingChange", Id(a, "linkId")).DeepClone(); });

            On(Links, "GetAllProvisioningTaskInformation", a => ProvisioningTasks(a).DeepClone());
            On(Links, "GetProvisioningTaskInformation", a => ProvisioningTask(a).DeepClone());
            On(Links, "GetPowerShellProvisioningTask", a => ProvisioningTask(a).DeepClone());
            On(Links, "AddPowerShellProvisioningTask", a =>
            {
                var tasks = ProvisioningTasks(a);
                var task = Body(a, "taskInformation");
                var id = Guid.NewGuid();
                task["Key"] = id;
                // The task is made by the PowerShell factory, whose name it carries.
                task["TaskName"] = "Elmerio.Plus.Provisioning.Task.PowerShell";
                var previous = tasks.OfType<JObject>().FirstOrDefault(t => (string)t["Key"] == (string)a["previousTaskId"]);
                tasks.Insert(previous == null ? 0 : tasks.IndexOf(previous) + 1, task);
                return new JValue(id);
            });
            On(Links, "UpdatePowerShellProvisioningTask", a =>
            {
                var task = Body(a, "taskInformation");
                task["Key"] = (string)a["taskId"];
                task["TaskName"] = ProvisioningTask(a)["TaskName"];
                ProvisioningTask(a).Replace(task);
            });
            On(Links, "DeleteProvisioningTask", a => ProvisioningTask(a).Remove());
            On(Links, "MoveProvisioningTaskUp", a => MoveProvisioningTask(a, -1));
            On(Links, "MoveProvisioningTaskDown", a => MoveProvisioningTask(a, 1));

            On(Links, "GetPartitionPriority", a =>
            {
                // Each field of the partition's schema (a locker's fields, an adapter's fields) with its set and unset partitions.
                var partitionId = Id(a, "partitionId");
                var schema = Table(Lockers).ContainsKey(partitionId) ? Table(Lockers)[partitionId]["SchemaConfiguration"] : Table(Adapters).ContainsKey(partitionId) ? AdapterSchemaAfterChain(partitionId) : null;
                return new JObject { { "FieldPriorities", new JArray(SchemaFields(schema, false).Select(field => FieldPriority(partitionId, field).DeepClone()).Cast<object>().ToArray()) } };
            });
            On(Links, "GetPartitionFieldPriority", a => FieldPriority(Id(a, "partitionId"), FieldName(a["field"])).DeepClone());
            On(Links, "SetPartitionFieldPriority", a =>
            {
                var entry = FieldPriority(Id(a, "partitionId"), FieldName(a["field"]));
                entry["Priorities"] = new JArray(Ids(a, "priorities").Cast<object>().ToArray());
                FieldPriority(Id(a, "partitionId"), FieldName(a["field"]));
            });

            On(Links, "SaveMappings", a =>
            {
                Find(Links, Id(a, "linkId"));
                var mappings = Children("Mapping", Id(a, "linkId"));
                mappings.Clear();
                foreach (var mapping in (a["mappings"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    AddChild("Mapping", Id(a, "linkId"), mapping, "Key");
                }
            });

            // A locker's statistics carry its last update run; a locker not yet updated has an empty one.
            On(LockerStatisticsTable, "GetLockerStatistics", a => LockerStatistics(Id(a, "lockerId")).DeepClone());
            On(LockerStatisticsTable, "GetAllLockerStatistics", a => List(Table(LockerStatisticsTable).Keys.ToList().Select(LockerStatistics)));

            On(Lockers, "AddLockerSchemaRow", a => SaveLockerSchemaRow(Id(a, "lockerId"), Body(a, "entitySchemaRowConfiguration"), true));
            On(Lockers, "UpdateLockerSchemaRow", a => SaveLockerSchemaRow(Id(a, "lockerId"), Body(a, "entitySchemaRowConfiguration"), false));
            On(Lockers, "DeleteLockerSchemaRow", a => { LockerSchemaFields(Id(a, "lockerId")).Remove((string)a["schemaKey"]); });
            On(Lockers, "DeleteLockerSchemaRows", a =>
            {
                var fields = LockerSchemaFields(Id(a, "lockerId"));
                foreach (var key in Ids(a, "schemaKeys"))
                {
                    fields.Remove(key);
                }
            });

            // The provisioning task factories of the service: the PowerShell task.
            On("Provisioning", "GetProvisioningTaskFactoryDescriptionInformation", a => new JArray(new JObject { { "Name", "Elmerio.Plus.Provisioning.Task.PowerShell" }, { "ProvisionDisplayName", "PowerShell" }, { "ProvisionDescription", string.Empty } }));

            On(Lockers, "GetLockerSchemaTypes", a =>
            {
                // Each locker field with the value type its validator names ("string", "int.multi"…).
                var schema = Find(Lockers, Id(a, "lockerId"))["SchemaConfiguration"] as JObject;
                var fields = schema == null ? Enumerable.Empty<JObject>() : (schema["Configurations"] as JObject ?? new JObject()).Properties().Select(p => p.Value).OfType<JObject>();
                return new JArray(fields.Select(f => new JObject { { "Key", FieldName(f["FieldName"]) }, { "Value", ValueTypeOf((string)f["ValidatorFactoryName"]) } }).Cast<object>().ToArray());
            });
        }

        private JObject LockerSchemaFields(Guid lockerId)
        {
            var locker = Find(Lockers, lockerId);
            var schema = locker["SchemaConfiguration"] as JObject;
            if (schema == null)
            {
                schema = new JObject { { "ObjectClass", locker["ClassName"] }, { "KeyIds", new JObject() }, { "Errors", new JArray() } };
                locker["SchemaConfiguration"] = schema;
            }

            var fields = schema["Configurations"] as JObject;
            if (fields == null)
            {
                fields = new JObject();
                schema["Configurations"] = fields;
            }

            return fields;
        }

        private void SaveLockerSchemaRow(Guid lockerId, JObject row, bool add)
        {
            // A field is kept under its id; a new field without one gets one. Field names are unique in a locker.
            var fields = LockerSchemaFields(lockerId);
            Guid id;
            if (!Guid.TryParse((string)row["Id"], out id) || id == Guid.Empty)
            {
                id = Guid.NewGuid();
                row["Id"] = id;
            }

            if (add && fields.Properties().Any(p => FieldName(p.Value["FieldName"]) == FieldName(row["FieldName"])))
            {
                throw new ApiStoreException(409, "The locker already has a field " + FieldName(row["FieldName"]) + ".");
            }

            if (!add && fields[id.ToString()] == null)
            {
                throw new ApiStoreException(404, "Field " + id + " does not exist.");
            }

            fields[id.ToString()] = row;
        }

        private static string ValueTypeOf(string validatorName)
        {
            var names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "string", "String" }, { "int", "Integer" }, { "long", "Long" }, { "boolean", "Boolean" }, { "date", "Date" }, { "timestamp", "Timestamp" }, { "time", "Time" },
                { "guid", "Guid" }, { "dn", "DistinguishedName" }, { "decimal", "Decimal" }, { "double", "Double" }, { "single", "Float" }, { "short", "Int16" }, { "binary", "Binary" },
            };
            var name = validatorName ?? "string";
            var multi = name.EndsWith(".multi", StringComparison.OrdinalIgnoreCase);
            string type;
            if (!names.TryGetValue(multi ? name.Substring(0, name.Length - 6) : name, out type))
            {
                type = "String";
            }

            return multi ? type + ", MultiValue" : type;
        }
    }
}
