// Stand-in for the Identity Broker service's HTTP API: the operations by area.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Globalization;
    using System.Linq;
    using System.Net.Sockets;
    using System.Text.RegularExpressions;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Operation handlers of the stand-in.
    /// </summary>
    public partial class ApiStore
    {
        private const string Adapters = "Adapter";
        private const string AdapterStatisticsTable = "AdapterStatistics";
        private const string AdapterGroups = "AdapterGroup";
        private const string Connectors = "Connector";
        private const string ConnectorDetails = "ConnectorDetails";
        private const string ConnectorStatisticsTable = "ConnectorStatistics";
        private const string ConnectorGroups = "ConnectorGroup";
        private const string Links = "Link";
        private const string LinkStatisticsTable = "LinkStatistics";
        private const string Lockers = "Locker";
        private const string LockerStatisticsTable = "LockerStatistics";
        private const string Agents = "Agent";
        private const string AgentDetails = "AgentDetails";
        private const string Gateways = "Gateway";
        private const string GatewayDetails = "GatewayDetails";
        private const string Alerts = "Alert";

        private readonly Dictionary<string, JObject> _LdapUsers = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, JArray> _Children = new Dictionary<string, JArray>();

        private readonly Dictionary<string, string> _Texts = new Dictionary<string, string>();

        private JObject _Certificate = new JObject { { "StoreLocation", "LocalMachine" }, { "StoreName", "My" }, { "Attributes", new JArray() } };

        private JObject _LdapSettings = new JObject();

        private JArray Children(string kind, Guid parent)
        {
            JArray items;
            var key = kind + "/" + parent;
            if (!_Children.TryGetValue(key, out items))
            {
                items = new JArray();
                _Children[key] = items;
            }

            return items;
        }

        private void AddChild(string kind, Guid parent, JObject item, string keyName)
        {
            var key = item[keyName];
            Guid id;
            if (key == null || !Guid.TryParse((string)key, out id) || id == Guid.Empty)
            {
                item[keyName] = Guid.NewGuid();
            }

            Children(kind, parent).Add(item);
        }

        private void UpdateChild(string kind, Guid parent, JObject item, string keyName)
        {
            var items = Children(kind, parent);
            var existing = items.OfType<JObject>().FirstOrDefault(child => (string)child[keyName] == (string)item[keyName]);
            if (existing == null)
            {
                throw new ApiStoreException(404, kind + " " + item[keyName] + " does not exist.");
            }

            existing.Replace(item);
        }

        private void RemoveChildren(string kind, Guid parent, IEnumerable<string> ids, string keyName)
        {
            var items = Children(kind, parent);
            foreach (var child in items.OfType<JObject>().Where(child => ids.Contains((string)child[keyName])).ToList())
            {
                child.Remove();
            }
        }

        private static IEnumerable<string> Ids(JObject arguments, string name)
        {
            var token = arguments[name];
            return token == null ? Enumerable.Empty<string>() : token.Values<string>().ToList();
        }

        private JToken GetText(string kind, Guid id)
        {
            string text;
            return new JArray(_Texts.TryGetValue(kind + "/" + id, out text) && text != null ? new object[] { text } : new object[0]);
        }

        private void SetText(string kind, Guid id, string text)
        {
            _Texts[kind + "/" + id] = text;
        }

        private static JArray NextRuns(JArray timings)
        {
            // The next run of each timing that has not expired: a once-off time still to come,
            // the next step of a recurring span, or the next day (or weekday) at its time of day.
            var now = DateTime.UtcNow;
            var runs = new List<DateTime>();
            foreach (var timing in timings.OfType<JObject>())
            {
                var next = NextRun(timing, now);
                var expiry = timing["Expiry"];
                if (next.HasValue && (expiry == null || expiry.Type == JTokenType.Null || next.Value <= (DateTime)expiry))
                {
                    runs.Add(next.Value);
                }
            }

            return new JArray(runs.OrderBy(run => run).Cast<object>().ToArray());
        }

        private static DateTime? NextRun(JObject timing, DateTime now)
        {
            var once = timing["RunOnceTiming"] as JObject;
            if (once != null)
            {
                var runTime = (DateTime)once["RunTime"];
                return runTime > now ? runTime : (DateTime?)null;
            }

            var recurring = timing["RecurringTimespanTiming"] as JObject;
            if (recurring != null)
            {
                var start = (DateTime)recurring["StartFrom"];
                var increment = (long)recurring["IncrementTicks"];
                if (increment <= 0 || start > now)
                {
                    return increment <= 0 ? (DateTime?)null : start;
                }

                return start.AddTicks(((now - start).Ticks / increment + 1) * increment);
            }

            var daily = timing["DailyTiming"] as JObject ?? timing["WeeklyTiming"] as JObject;
            if (daily != null)
            {
                var weekly = timing["WeeklyTiming"] is JObject;
                var stepDays = weekly ? 7 * Math.Max(1, (int)daily["NumberOfWeeks"]) : Math.Max(1, (int)daily["NumberOfDays"]);
                var first = ((DateTime)daily["StartFrom"]).Date.AddTicks((long)daily["TimeOfDayTicks"]);
                if (weekly)
                {
                    var day = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), (string)daily["DayOfWeek"]);
                    while (first.DayOfWeek != day)
                    {
                        first = first.AddDays(1);
                    }
                }

                while (first <= now)
                {
                    first = first.AddDays(stepDays);
                }

                return first;
            }

            return null;
        }

        private void RegisterService()
        {
            On("Service", "GetSchedulerState", a => new JObject { { "State", _SchedulerState } });
            On("Service", "StartScheduler", a => { _SchedulerState = "Started"; });
            On("Service", "StopScheduler", a => { _SchedulerState = "Stopped"; });
            On("Service", "GetNonServicePlugInInformations", a => new JArray());
            On("Alert", "GetCurrentAlerts", a => List(Table(Alerts).Values));
        }

        private static JObject NewAdapterStatistics(Guid adapterId)
        {
            return new JObject
                   {
                       { "AdapterId", adapterId },
                       { "CurrentOperationStatistics", new JObject { { "AdapterId", adapterId }, { "Running", false }, { "PendingChanges", 0 } } },
                       { "LastImportAllRun", EmptyRun() },
                       { "LastImportChangesRun", EmptyRun() },
                       { "LastAddEntitiesRun", EmptyRun() },
                       { "LastUpdateEntitiesRun", EmptyRun() },
                       { "LastDeleteEntitiesRun", EmptyRun() },
                       { "LastClearEntitiesRun", EmptyRun() }
                   };
        }

        private void RegisterAdapters()
        {
            On(Adapters, "GetAllAdapters", a => List(Table(Adapters).Values));
            On(Adapters, "GetAdapter", a => Find(Adapters, Id(a, "id")).DeepClone());
            On(Adapters, "AddAdapter", a =>
            {
                var adapter = AdapterBody(a);
                JObject connector;
                Guid connectorId;
                if (Guid.TryParse((string)adapter["BaseConnectorId"], out connectorId) && Table(Connectors).TryGetValue(connectorId, out connector))
                {
                    adapter["BaseConnectorName"] = connector["DisplayName"];
                }

                var id = Store(Adapters, "AdapterId", adapter);
                Table(AdapterStatisticsTable)[id] = NewAdapterStatistics(id);
            });
            On(Adapters, "UpdateAdapter", a => Replace(Adapters, "AdapterId", AdapterBody(a)));
            On(Adapters, "RemoveAdapter", a =>
            {
                var id = Id(a, "id");
                Remove(Adapters, id);
                Table(AdapterStatisticsTable).Remove(id);
            });
            On(Adapters, "ToggleAdapterEnabled", a => { Find(Adapters, Id(a, "adapterId"))["Enabled"] = (bool)a["enabled"]; });
            On(Adapters, "GetAdapterEnabled", a => new JValue((bool?)Find(Adapters, Id(a, "adapterId"))["Enabled"] ?? false));
            On(Adapters, "GetAdapterComment", a => GetText("AdapterComment", Id(a, "adapterId")));
            On(Adapters, "SetAdapterComment", a => SetText("AdapterComment", Id(a, "adapterId"), Text(a, "comment")));
            On(Adapters, "GetAdapterDNTemplate", a => new JArray(new object[] { (string)Find(Adapters, Id(a, "adapterId"))["DistinguishedNameTemplate"] ?? string.Empty }));
            On(Adapters, "SetAdapterDNTemplate", a => { Find(Adapters, Id(a, "adapterId"))["DistinguishedNameTemplate"] = Text(a, "distinguishedNameTemplate"); });
            On(Adapters, "AddAdapterToGroup", a => AddToGroup(Find(Adapters, Id(a, "adapterId")), "Groups", Id(a, "groupId")));
            On(Adapters, "RemoveAdapterFromGroup", a => RemoveFromGroup(Find(Adapters, Id(a, "adapterId")), "Groups", Id(a, "groupId")));
            On(Adapters, "GetAllAdaptersInGroup", a => List(Table(Adapters).Values.Where(adapter => InGroup(adapter, "Groups", Id(a, "groupId")))));
            On(Adapters, "GetTransformationConfigurations", a => Children("Transformation", Id(a, "adapterId")).DeepClone());
            On(Adapters, "GetAdapterEngineLdapSettings", a => _LdapSettings.DeepClone());
            On(Adapters, "SetAdapterEngineLdapSettings", a => { _LdapSettings = Body(a, "settings"); });
            On(Adapters, "IsContainerNameUnique", a => new JValue(!Table(Adapters).Values.Any(adapter => (string)adapter["ContainerName"] == Text(a, "containerName") && (Guid)adapter["AdapterId"] != Id(a, "adapterId"))));
            On(Adapters, "IsObjectClassUnique", a => new JValue(!Table(Adapters).Values.Any(adapter => (string)adapter["ObjectClass"] == Text(a, "objectClass") && (Guid)adapter["AdapterId"] != Id(a, "adapterId"))));
            On(Adapters, "ClearAdapter", a =>
            {
                Find(Adapters, Id(a, "adapterId"));
                Find(AdapterStatisticsTable, Id(a, "adapterId"))["LastClearEntitiesRun"] = CompletedRun(0);
            });

            On(AdapterStatisticsTable, "GetAllAdapterStatistics", a => new JArray(Table(AdapterStatisticsTable).Keys.Select(id => Statistics(AdapterStatisticsTable, id))));
            On(AdapterStatisticsTable, "GetAdapterStatistics", a => Statistics(AdapterStatisticsTable, Id(a, "id")));
            On(AdapterStatisticsTable, "GetAdapterOperationStatistics", a => Statistics(AdapterStatisticsTable, Id(a, "id"))["CurrentOperationStatistics"]);
            foreach (var run in new[] { "ImportAll", "ImportChanges", "AddEntities", "UpdateEntities", "DeleteEntities", "ClearEntities" })
            {
                var name = run;
                On(AdapterStatisticsTable, "GetAdapter" + name + "Statistics", a => Find(AdapterStatisticsTable, Id(a, "id"))["Last" + name + "Run"]);
            }

            RegisterGroups(AdapterGroups, "adapterGroup");
        }

        private void RegisterGroups(string table, string argument)
        {
            On(table, "Get" + table + "s", a => List(Table(table).Values));
            On(table, "Get" + table, a => Find(table, Id(a, "id")).DeepClone());
            On(table, "Add" + table, a => { Store(table, "Key", Body(a, argument)); });
            On(table, "Update" + table, a => Replace(table, "Key", Body(a, argument)));
            On(table, "Remove" + table, a => Remove(table, Id(a, "id")));
        }

        private static void AddToGroup(JObject item, string field, Guid groupId)
        {
            var groups = item[field] as JArray;
            if (groups == null)
            {
                groups = new JArray();
                item[field] = groups;
            }

            if (!groups.Values<string>().Contains(groupId.ToString()))
            {
                groups.Add(groupId.ToString());
            }
        }

        private static void RemoveFromGroup(JObject item, string field, Guid groupId)
        {
            var groups = item[field] as JArray;
            if (groups != null)
            {
                foreach (var group in groups.Where(g => (string)g == groupId.ToString()).ToList())
                {
                    group.Remove();
                }
            }
        }

        private static bool InGroup(JObject item, string field, Guid groupId)
        {
            var groups = item[field] as JArray;
            return groups != null && groups.Values<string>().Contains(groupId.ToString());
        }

        private static JObject NewConnectorStatistics(Guid connectorId)
        {
            return new JObject
                   {
                       { "ConnectorId", connectorId },
                       { "CurrentOperationStatistics", new JObject { { "ConnectorId", connectorId }, { "Running", false } } },
                       { "LastImportAllRun", EmptyRun() },
                       { "LastImportChangesRun", EmptyRun() },
                       { "LastSaveEntitiesRun", EmptyRun() },
                       { "LastDeleteEntitiesRun", EmptyRun() },
                       { "LastClearEntitiesRun", EmptyRun() },
                       { "LastChangeDetectionRun", EmptyRun() }
                   };
        }

        private Guid AddConnector(JObject information, string connectorType)
        {
            // The typed configuration is kept as given; its common part is the basic
            // information the lists show.
            var id = Store(ConnectorDetails, "ConnectorId", information);
            var basic = new JObject
                        {
                            { "ConnectorId", id },
                            { "DisplayName", information["DisplayName"] ?? information["Name"] },
                            { "ConnectorType", information["ConnectorType"] ?? connectorType },
                            { "Enabled", information["Enabled"] ?? true },
                            { "ConnectorGroups", information["ConnectorGroups"] ?? new JArray() },
                            { "Agents", information["Agents"] ?? new JObject() },
                            { "DeletionThreshold", (int)Math.Round(((double?)information["DeletionThreshold"] ?? 0) * 100) },
                            { "QueueMissed", information["QueueMissed"] ?? false },
                            { "SchemaConfiguration", information["SchemaConfiguration"] ?? new JObject() }
                        };
            Table(Connectors)[id] = basic;
            Table(ConnectorStatisticsTable)[id] = NewConnectorStatistics(id);
            SetText("ConnectorComment", id, (string)information["Comment"]);
            return id;
        }

        private void UpdateConnector(Guid id, JObject information)
        {
            var basic = Find(Connectors, id);
            information["ConnectorId"] = id;
            Table(ConnectorDetails)[id] = information;
            foreach (var field in new[] { "DisplayName", "Enabled", "ConnectorGroups", "Agents", "DeletionThreshold", "QueueMissed", "SchemaConfiguration" })
            {
                if (information[field] != null)
                {
                    basic[field] = information[field];
                }
            }

            if (information["DeletionThreshold"] != null)
            {
                basic["DeletionThreshold"] = (int)Math.Round(((double?)information["DeletionThreshold"] ?? 0) * 100);
            }
        }

        private void RegisterConnectors()
        {
            foreach (var kind in new[] { "CSV", "Database", "PowerShell", "Placeholder" })
            {
                var type = "Elmerio.Connectors." + (kind == "Database" ? "Direct" : kind);
                On(Connectors, "Add" + kind + "Connector", a => new JValue(AddConnector(Body(a, "connectorInformation"), type)));
                On(Connectors, "Update" + kind + "Connector", a => UpdateConnector(Id(a, "connectorId"), Body(a, "connectorInformation")));
                On(Connectors, "Get" + kind + "Connector", a => Find(ConnectorDetails, Id(a, "connectorId")).DeepClone());
            }

            On(Connectors, "GetAllConnectors", a => List(Table(Connectors).Values));
            On(Connectors, "GetConnectorsInGroup", a => List(Table(Connectors).Values.Where(c => InGroup(c, "ConnectorGroups", Id(a, "groupId")))));
            On(Connectors, "AddConnectorToGroup", a => AddToGroup(Find(Connectors, Id(a, "connectorId")), "ConnectorGroups", Id(a, "groupId")));
            On(Connectors, "RemoveConnectorFromGroup", a => RemoveFromGroup(Find(Connectors, Id(a, "connectorId")), "ConnectorGroups", Id(a, "groupId")));
            On(Connectors, "RemoveConnector", a =>
            {
                var id = Id(a, "id");
                Remove(Connectors, id);
                Table(ConnectorDetails).Remove(id);
                Table(ConnectorStatisticsTable).Remove(id);
            });
            On(Connectors, "ToggleConnectorEnabled", a => { Find(Connectors, Id(a, "id"))["Enabled"] = (bool)a["enabled"]; });
            On(Connectors, "GetConnectorEnabled", a => new JValue((bool?)Find(Connectors, Id(a, "id"))["Enabled"] ?? false));
            On(Connectors, "GetConnectorDisplayName", a => new JArray(new object[] { (string)Find(Connectors, Id(a, "connectorId"))["DisplayName"] }));
            On(Connectors, "GetConnectorType", a => new JArray(new object[] { (string)Find(Connectors, Id(a, "id"))["ConnectorType"] }));
            On(Connectors, "GetConnectorComment", a => GetText("ConnectorComment", Id(a, "id")));
            On(Connectors, "SetConnectorComment", a => SetText("ConnectorComment", Id(a, "id"), Text(a, "comment")));
            On(Connectors, "IsConnectorRunning", a => new JValue((bool)Find(ConnectorStatisticsTable, Id(a, "id"))["CurrentOperationStatistics"]["Running"]));
            foreach (var kind in new[] { "Polling", "GetAllEntities" })
            {
                var timings = kind + "Timing";
                On(Connectors, "GetConnector" + kind + "Timings", a => Children(timings, Id(a, a["id"] != null ? "id" : "connectorId")).DeepClone());
                On(Connectors, "GetConnector" + kind + "Timing", a => Children(timings, Id(a, a["id"] != null ? "id" : "connectorId")).OfType<JObject>().FirstOrDefault(t => (string)t["TimingId"] == (string)a["timingId"]));
                On(Connectors, "GetConnector" + kind + "NextRun", a => NextRuns(Children(timings, Id(a, "id"))));
                On(Connectors, "GetConnector" + kind + "SpecificNextRun", a => NextRuns(new JArray(Children(timings, Id(a, "id")).OfType<JObject>().Where(t => (string)t["TimingId"] == (string)a["timingId"]))));
                On(Connectors, "AddConnector" + kind + "Timing", a => AddChild(timings, Id(a, "id"), Body(a, "timingXml"), "TimingId"));
                On(Connectors, "UpdateConnector" + kind + "Timing", a => UpdateChild(timings, Id(a, "id"), Body(a, "timingXml"), "TimingId"));
                On(Connectors, "DeleteConnector" + kind + "Timing", a => RemoveChildren(timings, Id(a, "connectorId"), new[] { (string)a["timingId"] }, "TimingId"));
            }

            // The clear operations in this stub remove no entities. They only record a completed
            // clear run on the statistics. The service instead empties the connector's stored
            // entities.
            On(Connectors, "ClearConnector", a => { Find(ConnectorStatisticsTable, Id(a, "id"))["LastClearEntitiesRun"] = CompletedRun(0); });
            On(Connectors, "ClearConnectors", a =>
            {
                foreach (var id in Ids(a, "connectorIds"))
                {
                    Find(ConnectorStatisticsTable, Guid.Parse(id))["LastClearEntitiesRun"] = CompletedRun(0);
                }
            });
            On(Connectors, "ClearAllConnectors", a =>
            {
                foreach (var statistics in Table(ConnectorStatisticsTable).Values)
                {
                    statistics["LastClearEntitiesRun"] = CompletedRun(0);
                }
            });
            On(Connectors, "ImportAllConnectors", a =>
            {
                foreach (var statistics in Table(ConnectorStatisticsTable).Values)
                {
                    statistics["LastImportAllRun"] = CompletedRun(0);
                }
            });

            On(ConnectorStatisticsTable, "GetAllConnectorStatistics", a => new JArray(Table(ConnectorStatisticsTable).Keys.Select(id => Statistics(ConnectorStatisticsTable, id))));
            On(ConnectorStatisticsTable, "GetConnectorStatistics", a => Statistics(ConnectorStatisticsTable, Id(a, "id")));
            On(ConnectorStatisticsTable, "GetConnectorOperationStatistics", a => Statistics(ConnectorStatisticsTable, Id(a, "id"))["CurrentOperationStatistics"]);
            foreach (var run in new[] { "ImportAll", "ImportChanges", "SaveEntities", "DeleteEntities", "ClearEntities" })
            {
                var name = run;
                On(ConnectorStatisticsTable, "GetConnector" + name + "Statistics", a => Find(ConnectorStatisticsTable, Id(a, "id"))["Last" + name + "Run"]);
            }


            RegisterGroups(ConnectorGroups, "connectorGroup");
        }

        private static JObject NewLinkStatistics(Guid linkId)
        {
            return new JObject { { "Key", linkId }, { "PendingIncomingSyncChangesCount", 0 }, { "PendingOutgoingSyncChangesCount", 0 } };
        }

        /// <summary>
        /// The keys of a link's items of one kind whose adapter field is not in the schema of the link's adapter after its
        /// chain, or whose locker field is not in the schema of the link's locker (a missing adapter or locker has none).
        /// </summary>
        private JArray InvalidLinkItems(Guid linkId, string kind, string adapterField, string lockerField)
        {
            var link = Find(Links, linkId);
            var adapterId = (Guid)link["AdapterId"];
            var adapterFields = Table(Adapters).ContainsKey(adapterId) ? SchemaFields(AdapterSchemaAfterChain(adapterId), false) : new List<string>();
            JObject locker;
            var lockerFields = Table(Lockers).TryGetValue((Guid)link["LockerId"], out locker) ? SchemaFields(locker["SchemaConfiguration"], false) : new List<string>();
            return new JArray(Children(kind, linkId).OfType<JObject>()
                .Where(item => (adapterField != null && !adapterFields.Contains(FieldName(item[adapterField]))) || (lockerField != null && !lockerFields.Contains(FieldName(item[lockerField]))))
                .Select(item => item["Key"]));
        }

        private void RegisterPlus()
        {
            On(Links, "TestModeEnabled", a => new JValue(_TestMode));
            On(Links, "ToggleTestMode", a => { _TestMode = (bool)a["enabled"]; });
            On(Links, "GetAllLinkInformation", a => List(Table(Links).Values));
            On(Links, "GetLinkInformation", a => Find(Links, Id(a, "linkId")).DeepClone());
            On(Links, "GetLinksForLocker", a => List(Table(Links).Values.Where(l => (string)l["LockerId"] == (string)a["lockerId"])));
            On(Links, "AddLink", a =>
            {
                var id = Store(Links, "Key", Body(a, "linkInformation"));
                Table(LinkStatisticsTable)[id] = NewLinkStatistics(id);
            });
            On(Links, "UpdateLink", a => Replace(Links, "Key", Body(a, "linkInformation")));
            On(Links, "DeleteLink", a =>
            {
                Remove(Links, Id(a, "linkId"));
                Table(LinkStatisticsTable).Remove(Id(a, "linkId"));
            });
            On(Links, "ToggleLinkEnabled", a => { Find(Links, Id(a, "id"))["Enabled"] = (bool)a["enabled"]; });
            foreach (var kind in new[] { "IncomingFilter", "OutgoingFilter", "Join", "Mapping" })
            {
                var name = kind;
                var argument = char.ToLowerInvariant(kind[0]) + kind.Substring(1);
                argument = argument.EndsWith("Filter") ? "filter" : argument;
                On(Links, "Get" + name + "s", a => Children(name, Id(a, "linkId")).DeepClone());
                On(Links, "Add" + name, a => AddChild(name, Id(a, "linkId"), Body(a, argument), "Key"));
                On(Links, "Update" + name, a => UpdateChild(name, Id(a, "linkId"), Body(a, argument), "Key"));
                On(Links, "Delete" + name, a => RemoveChildren(name, Id(a, "linkId"), new[] { (string)a[argument + "Id"] }, "Key"));
                On(Links, "Delete" + name + "s", a => RemoveChildren(name, Id(a, "linkId"), Ids(a, argument + "Ids"), "Key"));
            }

            On(Links, "AddManualConnection", a =>
            {
                Find(Links, Id(a, "linkId"));
                var connection = new JObject();
                foreach (var name in new[] { "adapterEntityId", "adapterPartitionId", "lockerEntityId", "lockerPartitionId" })
                {
                    connection[char.ToUpperInvariant(name[0]) + name.Substring(1)] = Id(a, name);
                }

                connection["LinkId"] = Id(a, "linkId");
                Children("Connection", Id(a, "linkId")).Add(connection);
            });
            On(Links, "GetAllConnectionsForLink", a => Children("Connection", Id(a, "linkId")).DeepClone());
            On(Links, "RemoveConnectionForAdapter", a => RemoveChildren("Connection", Id(a, "linkId"), new[] { (string)a["adapterEntityId"] }, "AdapterEntityId"));
            On(Links, "RemoveConnectionForLocker", a => RemoveChildren("Connection", Id(a, "linkId"), new[] { (string)a["lockerEntityId"] }, "LockerEntityId"));
            On(Links, "GetInvalidMaps", a => InvalidLinkItems(Id(a, "linkId"), "Mapping", "AdapterField", "LockerField"));
            On(Links, "GetInvalidJoins", a => InvalidLinkItems(Id(a, "linkId"), "Join", "AdapterField", "LockerField"));
            On(Links, "GetInvalidFilters", a => new JArray(InvalidLinkItems(Id(a, "linkId"), "IncomingFilter", "Field", null).Concat(InvalidLinkItems(Id(a, "linkId"), "OutgoingFilter", null, "Field"))));

            On(LinkStatisticsTable, "GetAllLinkStatistics", a => List(Table(LinkStatisticsTable).Keys.Select(LinkStatistics)));
            On(LinkStatisticsTable, "GetLinkStatistics", a => LinkStatistics(Id(a, "linkId")).DeepClone());

            On(Lockers, "GetLockerConfigurations", a => List(Table(Lockers).Values));
            On(Lockers, "GetLockerConfiguration", a => Find(Lockers, Id(a, "id")).DeepClone());
            On(Lockers, "AddLocker", a =>
            {
                var id = Store(Lockers, "Key", Body(a, "lockerConfiguration"));
                Table(LockerStatisticsTable)[id] = new JObject { { "Key", id }, { "EntityCount", 0 } };
            });
            On(Lockers, "UpdateLocker", a => Replace(Lockers, "Key", Body(a, "lockerConfiguration")));
            On(Lockers, "DeleteLocker", a =>
            {
                Remove(Lockers, Id(a, "id"));
                Table(LockerStatisticsTable).Remove(Id(a, "id"));
            });
            On(Lockers, "ClearLocker", a => { Find(LockerStatisticsTable, Id(a, "id"))["EntityCount"] = 0; });
            On(Lockers, "GetLockerComment", a => GetText("LockerComment", Id(a, "id")));
            On(Lockers, "SetLockerComment", a => SetText("LockerComment", Id(a, "id"), Text(a, "comment")));
            On(Lockers, "GetLockerSchemaConfiguration", a => Find(Lockers, Id(a, "lockerId"))["SchemaConfiguration"] ?? new JObject());
        }

        private void RegisterOthers()
        {
            foreach (var kind in new[] { "Ftp", "Sql", "Oracle", "Ole" })
            {
                var name = kind;
                On(Agents, "Add" + name + "Agent", a =>
                {
                    var information = Body(a, "agentInformation");
                    RefuseTakenAgentName(information, Guid.Empty);
                    var id = Store(AgentDetails, "AgentId", information);
                    Table(Agents)[id] = new JObject { { "AgentId", id }, { "DisplayName", information["DisplayName"] }, { "Description", information["Description"] }, { "Type", "Elmerio.Agent." + name } };
                    return new JValue(id);
                });
                On(Agents, "Update" + name + "Agent", a =>
                {
                    var information = Body(a, "agentInformation");
                    information["AgentId"] = Id(a, "agentId");
                    RefuseTakenAgentName(information, Id(a, "agentId"));
                    Replace(AgentDetails, "AgentId", information);
                    Find(Agents, Id(a, "agentId"))["DisplayName"] = information["DisplayName"];
                    Find(Agents, Id(a, "agentId"))["Description"] = information["Description"];
                });
                On(Agents, "Get" + name + "Agent", a => Find(AgentDetails, Id(a, "agentId")).DeepClone());
            }

            On(Agents, "GetAllAgents", a => List(Table(Agents).Values));
            On(Agents, "GetAgent", a => Find(Agents, Id(a, "agentId")).DeepClone());
            On(Agents, "Test", a => TestAgent(Find(Agents, Id(a, "id")), Find(AgentDetails, Id(a, "id"))));
            On(Agents, "DeleteAgent", a =>
            {
                Remove(Agents, Id(a, "id"));
                Table(AgentDetails).Remove(Id(a, "id"));
            });

            foreach (var kind in new[] { "Ldap", "OData", "SCIM" })
            {
                var name = kind;
                On(Gateways, "Add" + name + "Gateway", a =>
                {
                    var information = Body(a, "gatewayInformation");
                    var id = Store(GatewayDetails, "GatewayId", information);
                    Table(Gateways)[id] = new JObject { { "GatewayId", id }, { "DisplayName", information["DisplayName"] }, { "Comment", information["Comment"] }, { "Type", "Elmerio.Gateway." + name } };
                    return new JValue(id);
                });
                On(Gateways, "Update" + name + "Gateway", a =>
                {
                    var information = Body(a, "gatewayInformation");
                    information["GatewayId"] = Id(a, "gatewayId");
                    Replace(GatewayDetails, "GatewayId", information);
                    Find(Gateways, Id(a, "gatewayId"))["DisplayName"] = information["DisplayName"];
                    Find(Gateways, Id(a, "gatewayId"))["Comment"] = information["Comment"];
                });
                On(Gateways, "Get" + name + "Gateway", a => Find(GatewayDetails, Id(a, "gatewayId")).DeepClone());
            }

            On(Gateways, "GetAllGateways", a => List(Table(Gateways).Values));
            On(Gateways, "GetGateway", a => Find(Gateways, Id(a, "id")).DeepClone());
            On(Gateways, "Delete", a =>
            {
                Remove(Gateways, Id(a, "id"));
                Table(GatewayDetails).Remove(Id(a, "id"));
            });
            // RecycleGateway in this stub only checks that the gateway exists, giving a not-found
            // error when it does not. It does nothing else to the gateway, unlike the service,
            // which recycles it.
            On(Gateways, "RecycleGateway", a => { Find(Gateways, Id(a, "id")); });
            On("LDAP", "GetAllConnections", a => new JArray());

            On("Security", "GetLDAPUsers", a => new JArray(_LdapUsers.Values.Select(u => u.DeepClone())));
            On("Security", "GetLDAPUser", a =>
            {
                JObject user;
                if (!_LdapUsers.TryGetValue(Text(a, "username") ?? string.Empty, out user))
                {
                    throw new ApiStoreException(404, "LDAP user does not exist.");
                }

                return user.DeepClone();
            });
            On("Security", "AddLDAPUser", a =>
            {
                var user = Body(a, "ldapUser");
                _LdapUsers[(string)user["Username"] ?? string.Empty] = user;
            });
            On("Security", "UpdateLDAPUser", a =>
            {
                var user = Body(a, "ldapUser");
                _LdapUsers[(string)user["Username"] ?? string.Empty] = user;
            });
            On("Security", "DeleteLDAPUser", a => { _LdapUsers.Remove(Text(a, "username") ?? string.Empty); });
            On("Security", "SetLDAPPassword", a =>
            {
                JObject user;
                if (_LdapUsers.TryGetValue(Text(a, "username") ?? string.Empty, out user))
                {
                    user["Password"] = Text(a, "password");
                }
            });
            On("Security", "GetCertificate", a => _Certificate.DeepClone());
            On("Security", "UpdateCertificate", a => { _Certificate = Body(a, "certificate"); });
        }

        /// <summary>
        /// Refuses an agent the display name of another agent (the service knows its agents by their names, and the
        /// web's CSV connector form lists its FTP agents by name).
        /// </summary>
        private void RefuseTakenAgentName(JObject information, Guid agentId)
        {
            if (Table(Agents).Any(agent => agent.Key != agentId && (string)agent.Value["DisplayName"] == (string)information["DisplayName"]))
            {
                throw new ApiStoreException(409, "An agent named " + information["DisplayName"] + " already exists.");
            }
        }

        /// <summary>
        /// Tests an agent by connecting to the server and port it names: an FTP agent's address, or the data source
        /// of a database agent's connection string (<c>[tcp:]server[\instance][,port]</c> or <c>server[:port][/service]</c>,
        /// SQL Server's port 1433 and Oracle's 1521 where none is named). The test fails with the reason the server
        /// could not be reached.
        /// </summary>
        private static void TestAgent(JObject agent, JObject details)
        {
            var extended = details["Extended"] as JObject ?? new JObject();
            string server;
            int? port;
            if (extended["Uri"] != null)
            {
                var address = new Uri((string)extended["Uri"]);
                server = address.Host;
                port = address.Port;
            }
            else
            {
                var connection = new DbConnectionStringBuilder { ConnectionString = (string)extended["ConnectionString"] ?? string.Empty };
                var source = new[] { "Data Source", "Server", "Address", "Addr", "Network Address" }.Where(connection.ContainsKey).Select(key => (string)connection[key]).FirstOrDefault() ?? string.Empty;
                var match = Regex.Match(source.Trim(), @"^(?:tcp:)?([^,:/\\]+)(?:\\[^,]*)?(?:[,:](\d+))?");
                server = match.Groups[1].Value;
                port = match.Groups[2].Success ? int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) : (string)agent["Type"] == AgentFactoryNames["Sql"].Key ? 1433 : (string)agent["Type"] == AgentFactoryNames["Oracle"].Key ? 1521 : (int?)null;
            }

            if (server.Length == 0 || port == null)
            {
                throw new ApiStoreException(500, "Agent " + agent["DisplayName"] + " names no server and port to test.");
            }

            using (var client = new TcpClient())
            {
                try
                {
                    if (!client.ConnectAsync(server, port.Value).Wait(TimeSpan.FromSeconds(5)))
                    {
                        throw new TimeoutException("no answer within 5 seconds");
                    }
                }
                catch (Exception exception)
                {
                    throw new ApiStoreException(500, "Agent " + agent["DisplayName"] + " cannot reach " + server + ":" + port + ": " + exception.GetBaseException().Message);
                }
            }
        }
    }
}
