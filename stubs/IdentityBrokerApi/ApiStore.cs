// Stand-in for the Identity Broker service's HTTP API: the in-memory state behind ApiServer.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// A failed operation, answered with its HTTP status.
    /// </summary>
    public class ApiStoreException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApiStoreException"/> class.
        /// </summary>
        public ApiStoreException(int statusCode, string message)
            : base(message)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// Gets the HTTP status of the answer.
        /// </summary>
        public int StatusCode { get; private set; }
    }

    /// <summary>
    /// The answer of an operation: a JSON value, binary content, or nothing.
    /// </summary>
    public class ApiResult
    {
        /// <summary>Gets or sets the JSON value.</summary>
        public JToken Value { get; set; }

        /// <summary>Gets or sets binary content.</summary>
        public byte[] Binary { get; set; }

        /// <summary>Gets or sets the content type of binary content.</summary>
        public string ContentType { get; set; }
    }

    /// <summary>
    /// The operations of the Identity Broker API over in-memory tables of JSON objects.
    /// </summary>
    public partial class ApiStore
    {
        private readonly object _Lock = new object();

        private readonly Dictionary<string, Func<JObject, JToken>> _Operations = new Dictionary<string, Func<JObject, JToken>>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, Dictionary<Guid, JObject>> _Tables = new Dictionary<string, Dictionary<Guid, JObject>>();

        private string _SchedulerState = "Stopped";

        private bool _TestMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiStore"/> class.
        /// </summary>
        public ApiStore()
        {
            RegisterService();
            RegisterAdapters();
            RegisterConnectors();
            RegisterPlus();
            RegisterPlusSynchronisation();
            RegisterOthers();
            RegisterFactories();
            RegisterConnectorOperations();
            RegisterPlugInEditors();
            RegisterEntities();
            RegisterTransformations();
        }

        /// <summary>
        /// Runs one operation.
        /// </summary>
        public ApiResult Invoke(string area, string operation, JObject arguments)
        {
            Func<JObject, JToken> handler;
            if (!_Operations.TryGetValue(area + "/" + operation, out handler))
            {
                throw new ApiStoreException(404, "Operation " + area + "/" + operation + " is not answered by the Identity Broker API stand-in.");
            }

            lock (_Lock)
            {
                var value = handler(arguments);
                var binary = value as JObject;
                if (binary != null && binary["$binary"] != null)
                {
                    return new ApiResult { Binary = Convert.FromBase64String((string)binary["$binary"]), ContentType = (string)binary["$contentType"] };
                }

                return new ApiResult { Value = value };
            }
        }

        /// <summary>
        /// Names the operations of the stand-in (area/operation).
        /// </summary>
        public IEnumerable<string> Operations
        {
            get { return _Operations.Keys; }
        }

        private void On(string area, string operation, Func<JObject, JToken> handler)
        {
            _Operations[area + "/" + operation] = handler;
        }

        private void On(string area, string operation, Action<JObject> handler)
        {
            _Operations[area + "/" + operation] = arguments =>
            {
                handler(arguments);
                return null;
            };
        }

        private Dictionary<Guid, JObject> Table(string name)
        {
            Dictionary<Guid, JObject> table;
            if (!_Tables.TryGetValue(name, out table))
            {
                table = new Dictionary<Guid, JObject>();
                _Tables[name] = table;
            }

            return table;
        }

        private static Guid Id(JObject arguments, string name)
        {
            var token = arguments[name];
            Guid id;
            if (token == null || !Guid.TryParse((string)token, out id))
            {
                throw new ApiStoreException(400, "Argument " + name + " is not an identifier.");
            }

            return id;
        }

        private static JObject Body(JObject arguments, string name)
        {
            var body = arguments[name] as JObject;
            if (body == null)
            {
                throw new ApiStoreException(400, "Argument " + name + " is missing.");
            }

            return (JObject)body.DeepClone();
        }

        private static string Text(JObject arguments, string name)
        {
            var token = arguments[name];
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }

            // String arguments travel as collections of strings; their first item is the value.
            return token.Type == JTokenType.Array ? string.Concat(token.Values<string>()) : (string)token;
        }

        private JObject Find(string table, Guid id)
        {
            JObject item;
            if (!Table(table).TryGetValue(id, out item))
            {
                throw new ApiStoreException(404, table + " " + id + " does not exist.");
            }

            return item;
        }

        private static JArray List(IEnumerable<JObject> items)
        {
            return new JArray(items.Select(item => item.DeepClone()));
        }

        private Guid Store(string table, string keyName, JObject item)
        {
            Guid id;
            var key = item[keyName];
            if (key == null || !Guid.TryParse((string)key, out id) || id == Guid.Empty)
            {
                id = Guid.NewGuid();
                item[keyName] = id;
            }

            Table(table)[id] = item;
            return id;
        }

        private void Replace(string table, string keyName, JObject item)
        {
            var id = (Guid)item[keyName];
            Find(table, id);
            Table(table)[id] = item;
        }

        private void Remove(string table, Guid id)
        {
            if (!Table(table).Remove(id))
            {
                throw new ApiStoreException(404, table + " " + id + " does not exist.");
            }
        }

        private static JObject EmptyRun()
        {
            return new JObject
                   {
                       { "Started", null },
                       { "Completed", null },
                       { "DurationTicks", null },
                       { "Errored", null },
                       { "Warning", null },
                       { "Queued", null },
                       { "Blocked", null },
                       { "Running", false },
                       { "ErrorMessage", null },
                       { "Count", 0 }
                   };
        }

        private static JObject CompletedRun(int count)
        {
            var now = DateTime.UtcNow;
            var run = EmptyRun();
            run["Started"] = now;
            run["Completed"] = now;
            run["DurationTicks"] = 0L;
            run["Count"] = count;
            return run;
        }

        private JObject Statistics(string table, Guid id)
        {
            var statistics = (JObject)Find(table, id).DeepClone();
            var current = (JObject)statistics["CurrentOperationStatistics"];
            current["SnapshotTime"] = DateTime.UtcNow;
            return statistics;
        }
    }
}
