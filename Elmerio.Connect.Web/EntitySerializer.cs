/*
 * Turns entity attribute values into display strings and packs a page of entities into the legacy
 * DataTables server-side JSON shape (sEcho, iTotalRecords, iTotalDisplayRecords, sColumns,
 * aaData). Serialize reads the schema keys once to name the columns. For each entity it then calls
 * EntityDisplayValues, which picks a provider for each ValueType from two static lookup tables and
 * HTML-encodes, shortens or wraps the result in javascript: links. Absent values, null values and
 * values that format to null all become one sentinel token, which IsNull and IsNullFunction test
 * for on the server and in generated script. Column order in sColumns and in every row comes from
 * the same schema key array, so headers and cells line up.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Elmerio.Product.IdentityBroker;
using ZenmeDor;
using ZenmeDor.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Globalization;
using System.Text;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Provides the logic required to serialize an Entity.
    /// </summary>
    public static class EntitySerializer
    {
        #region Methods

        /// <summary>
        /// Cut-off for shown text: a 150-character value is shown as its first 97 characters plus
        /// "...", so the visible prefix is exactly 100 characters, followed by a link to the full
        /// text.
        /// </summary>
        private const int MaxDisplayLength = 100;
        /// <summary>
        /// Sentinel written into a cell instead of a value when the attribute is absent, null or
        /// formats to null; IsNull, IsNullFunction and EntityDisplayValues all work against this
        /// exact string.
        /// </summary>
        private const string ElmerioNullValueToken = "{{ELMERIONullValue}}";
        public const string EntityIdColumnName = "Entity Id";
        public const string DNColumnName = "Distinguished Name";

        /// <summary>
        /// Ordinal, case-sensitive comparison with the sentinel; a null argument returns false.
        /// </summary>
        public static bool IsNull(string value)
        {
            return string.Equals(value, ElmerioNullValueToken);
        }

        /// <summary>
        /// Builds script source rather than evaluating anything, so client code can test cells
        /// against the same sentinel; IsNullFunction("data") yields data === followed by the quoted
        /// sentinel.
        /// </summary>
        public static string IsNullFunction(string valueName)
        {
            return string.Format("{0} === \"{1}\"", valueName, ElmerioNullValueToken);
        }

        /// <summary>
        /// HTML fragment shown in place of the sentinel: the localized null text in grey italics.
        /// </summary>
        public static string NullDisplay()
        {
            return string.Format("<span style='color:#aaa6a0;'><i>{0}</i></span>", EntitySchemaResources.NullText);
        }

        #region Deserializers

        /// <summary>
        /// Returns the entity display value collection as a collection of key value pairs
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <param name="schemaConfiguration">The entity schema configuration</param>
        /// <returns>Collection of key value pairs of attributes to display values</returns>

        public static IDictionary<AdapterEntityValueCollectionKey, string> EntityDisplayValues(this EntityInformation entity, IDictionary<AdapterEntityValueCollectionKey, ValueType> schemaConfiguration)
        {
            // Produces exactly one entry per schema key, including keys the entity lacks, so
            // callers can index the result by any schema key; values are looked up in
            // entity.Values by the key's string form.
            return (from row in schemaConfiguration
                    select row.Key)
                .ToDictionary(key => key, valueKey =>
                    {
                        string serverValueKey = valueKey.ToString();
                        if (entity.Values.ContainsKey(serverValueKey))
                        {
                            object valueObject = entity.Values[serverValueKey];
                            if (valueObject != null)
                            {
                                // The schema's type for this key picks the provider; a type found
                                // in neither table makes the indexer on the general path throw
                                // KeyNotFoundException.
                                ValueType serverValueKeyType = schemaConfiguration[valueKey];

                                // first try value raw display computations
                                Func<object, string> rawDisplayProvider;
                                // Raw providers return markup that is used as is, with no HTML
                                // encoding and no length cut, so any encoding they need happens
                                // inside them.
                                if (EntityValueTypeRawDisplayProviders.TryGetValue(serverValueKeyType, out rawDisplayProvider))
                                {
                                    return rawDisplayProvider(valueObject);
                                }
                                // otherwise try general display computation
                                else
                                {
                                    string rawDisplayValue = EntityValueTypeDisplayProviders[serverValueKeyType](valueObject);

                                    // if null return null representation
                                    if (rawDisplayValue == null) return ElmerioNullValueToken;

                                    // if it exceeds the display length
                                    if (rawDisplayValue.Length > MaxDisplayLength)
                                    {
                                        // provide display text markup
                                        var displayText = HttpUtility.HtmlEncode(rawDisplayValue.Substring(0, MaxDisplayLength - 3));

                                        // The full text is JS-string-encoded, with % escaped for
                                        // the javascript: URL, and then HTML-encoded because it
                                        // sits inside an href attribute; the browser undoes these
                                        // steps in reverse order before DisplayLongText receives
                                        // the original string.
                                        var fullText = HttpUtility.HtmlEncode(JavaScriptUrlStringEncode(rawDisplayValue));
                                        return string.Format("{0}...<br><a href=\"javascript:DisplayLongText('{1}');\">{2}</a>", displayText, fullText, EntitySchemaResources.SerializerDisplayLongText);
                                    }

                                    // else return the encoded raw display value
                                    else return HttpUtility.HtmlEncode(rawDisplayValue);
                                }
                            }
                            // Reached when the key exists but its stored value is null.
                            return ElmerioNullValueToken;
                        }
                        else return ElmerioNullValueToken;
                    }
                );
        }

        /// <summary>
        /// Types listed here bypass the general path in EntityDisplayValues; only single Binary
        /// values are handled, rendered as a link that passes the value's string form to a
        /// client-side DisplayBinary call instead of showing it inline.
        /// </summary>
        private static readonly IDictionary<ValueType, Func<object, string>> EntityValueTypeRawDisplayProviders = new Dictionary<ValueType, Func<object, string>>
        {
            { ValueType.Binary, value => string.Format("<a href=\"javascript:DisplayBinary('{0}');\">{1}</a>", JavaScriptUrlStringEncode(value.ToString()), EntitySchemaResources.SerializerDisplayBinaryText) }
        };

        /// <summary>
        /// Encodes a value as a JavaScript string literal body for use inside a javascript: URL,
        /// where the browser percent-decodes the URL before running it.
        /// </summary>
        private static string JavaScriptUrlStringEncode(string value)
        {
            // JavaScriptStringEncode escapes quotes, backslashes and control characters; replacing
            // % afterwards stops the URL decoding step from turning sequences such as %27 in the
            // data into a quote that would end the literal. Example: 100% becomes 100%25, which
            // the browser decodes back to 100%.
            return HttpUtility.JavaScriptStringEncode(value).Replace("%", "%25");
        }

        /// <summary>
        /// General providers keyed by exact ValueType, where list types are the base type OR'd with
        /// ValueType.List; any combination not listed throws in EntityDisplayValues. Date, TimeSpan
        /// and Timestamp are formatted only when the value arrives as that CLR type, and otherwise
        /// fall back to ToString like the other scalar types.
        /// </summary>
        private static readonly IDictionary<ValueType, Func<object, string>> EntityValueTypeDisplayProviders = new Dictionary<ValueType, Func<object, string>>
        {
            { ValueType.Bool, ServerSidePassthrough },
            { ValueType.Byte, ServerSidePassthrough },
            { ValueType.DateTime, ServerSidePassthrough },
            { ValueType.Decimal, ServerSidePassthrough },
            { ValueType.Double, ServerSidePassthrough },
            { ValueType.Float, ServerSidePassthrough },
            { ValueType.Int16, ServerSidePassthrough },
            { ValueType.Int32, ServerSidePassthrough },
            { ValueType.Int64, ServerSidePassthrough },
            { ValueType.String, ServerSidePassthrough },
            { ValueType.DistinguishedName, DeserializeDn },
            { ValueType.Date, value => (value as DateTime?)?.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) ?? ServerSidePassthrough(value) },
            { ValueType.TimeSpan, value => (value as TimeSpan?)?.ToString("g") ?? ServerSidePassthrough(value) },
            { ValueType.Timestamp, value => (value as TimestampValue?)?.Value.ToString("dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) ?? ServerSidePassthrough(value) },
            { ValueType.Bool | ValueType.List, PassthroughMultiValue },
            { ValueType.Byte | ValueType.List, PassthroughMultiValue },
            { ValueType.DateTime | ValueType.List, PassthroughMultiValue },
            { ValueType.Decimal | ValueType.List, PassthroughMultiValue },
            { ValueType.Double | ValueType.List, PassthroughMultiValue },
            { ValueType.Float | ValueType.List, PassthroughMultiValue },
            { ValueType.Int16 | ValueType.List, PassthroughMultiValue },
            { ValueType.Int32 | ValueType.List, PassthroughMultiValue },
            { ValueType.Int64 | ValueType.List, PassthroughMultiValue },
            { ValueType.String | ValueType.List, PassthroughMultiValue },
            { ValueType.Date | ValueType.List, PassthroughMultiValue },
            { ValueType.TimeSpan | ValueType.List, PassthroughMultiValue },
            { ValueType.Timestamp | ValueType.List, PassthroughMultiValue },
            { ValueType.Binary | ValueType.List, PassthroughMultiValue },
            { ValueType.DistinguishedName | ValueType.List, obj => DeserializeMultiValue(obj, DeserializeDn) },
            { ValueType.Unknown, ServerSidePassthrough }
        };

        /// <summary>
        /// Plain ToString; EntityDisplayValues only calls providers for values it has already
        /// checked are non-null.
        /// </summary>
        private static string ServerSidePassthrough(object value)
        {
            return value.ToString();
        }

        /// <summary>
        /// A DN that arrives as a parsed JSON object is rebuilt into a DistinguishedName through
        /// DistinguishedNameJsonConverter and printed with its ToString; any other value goes
        /// through ToString.
        /// </summary>
        private static string DeserializeDn(object value)
        {
            var jObject = value as JObject;
            if (jObject != null)
            {
                var settings = new JsonSerializerSettings
                {
                    Converters = new JsonConverter[] { new DistinguishedNameJsonConverter() }
                };
                return jObject
                    .ToObject<DistinguishedName>(JsonSerializer.CreateDefault(settings))
                    .ToString();
            }
            return ServerSidePassthrough(value);
        }

        /// <summary>
        /// Flattens a JSON array into one string separated by comma and space, running each element
        /// through innerProvider so elements are formatted the same way as a single value; a value
        /// that is not a JArray is printed whole. Example: an array holding 1, 2 and 3 becomes "1,
        /// 2, 3".
        /// </summary>
        private static string DeserializeMultiValue(
            object value,
            Func<object, string> innerProvider)
        {
            var jArr = value as JArray;
            if (jArr != null)
            {
                return string.Join(", ", jArr.Select(token => innerProvider(token.Value<object>())));
            }
            return ServerSidePassthrough(value);
        }

        /// <summary>
        /// List counterpart of ServerSidePassthrough, used for every list type except DN lists.
        /// </summary>
        private static string PassthroughMultiValue(object value)
        {
            return DeserializeMultiValue(value, ServerSidePassthrough);
        }

        #endregion

        /// <summary>
        /// Serializes the specified entities as a Datatables JSON formatted string,
        /// using the specified schema to format the values.
        /// </summary>
        /// <param name="entities">The collection of entities.</param>
        /// <param name="schema">Provides the schema to format the entities with.</param>
        /// <param name="isAdapter">Specifies whether or not the DN column will be added.</param>
        /// <param name="sEcho">Datatable internal identifier.</param>
        /// <param name="iTotalRecords">Number of records.</param>
        /// <param name="iTotalDisplayRecords">Number of displayed records</param>
        /// <returns>A data tables format JSON string of entities, using the schema to format the values.</returns>
        public static string Serialize(
                 IEnumerable<EntityInformation> entities,
                 IDictionary<AdapterEntityValueCollectionKey, ValueType> schema,
                 bool isAdapter,
                 int sEcho,
                 int iTotalRecords,
                 int iTotalDisplayRecords)
        {
            // The JSON is assembled by hand, so every comma, quote and bracket appended below is
            // part of the output format.
            var serializedResult = new StringBuilder();
            // The key array is taken once and reused for the column header and for every row,
            // which keeps cell order aligned with sColumns.
            var schemaEntries = schema.Keys.ToArray();

            StringBuilder sColumnsInner = new StringBuilder();
            // sColumns is a single comma-separated string: Entity Id, then Distinguished Name when
            // isAdapter is true, then each schema key, e.g. "Entity Id,Distinguished
            // Name,Name,Mail".
            sColumnsInner.Append(EntityIdColumnName);
            sColumnsInner.Append(",");
            if (isAdapter)
            {
                sColumnsInner.Append(DNColumnName);
                sColumnsInner.Append(",");
            }
            sColumnsInner.Append(string.Join(",", schemaEntries.Select(key => key.ToString())));

            // sEcho is echoed back unchanged so the DataTables client can match this response to
            // the request that asked for it.
            serializedResult.Append("{\"sEcho\": ");
            serializedResult.Append(sEcho);
            serializedResult.Append(", \"iTotalRecords\": ");
            serializedResult.Append(iTotalRecords);
            serializedResult.Append(", \"iTotalDisplayRecords\": ");
            serializedResult.Append(iTotalDisplayRecords);
            serializedResult.Append(", \"sColumns\": \"");
            serializedResult.Append(sColumnsInner);
            serializedResult.Append("\", \"aaData\": [");

            //adding all Entities to aaData
            bool firstEntity = true;
            // Rows are separated by ", " using the firstEntity flag; an empty entity sequence
            // leaves aaData as an empty array.
            foreach (EntityInformation entity in entities)
            {
                if (!firstEntity)
                {
                    serializedResult.Append(", ");
                }
                firstEntity = false;

                // Each row is a JSON array of strings whose first cell is the entity id.
                serializedResult.Append("[\"");
                serializedResult.Append(entity.EntityId);
                serializedResult.Append("\", ");

                // Adds the DN column (if there is one)
                if (isAdapter)
                {
                    // The DN cell is written only when isAdapter is true, matching the optional
                    // column in sColumns.
                    serializedResult.Append("\"");
                    serializedResult.Append(HttpUtility.JavaScriptStringEncode(entity.DN));
                    serializedResult.Append("\", ");
                }

                // gets the entity display values for the attributes, with any defined converters/transformations
                var entityDisplayValues = EntityDisplayValues(entity, schema);

                // value and string key
                bool firstAtt = true;
                // Cells follow schemaEntries order, not the enumeration order of the display value
                // dictionary.
                foreach (AdapterEntityValueCollectionKey attribute in schemaEntries)
                {
                    if (!firstAtt)
                    {
                        serializedResult.Append(", ");
                    }
                    firstAtt = false;

                    serializedResult.Append("\"");

                    // The display value dictionary is indexed by a key rebuilt from the
                    // attribute's string form through the key type's conversion from string.
                    string attributeRecord = entityDisplayValues[(AdapterEntityValueCollectionKey)attribute.ToString()];
                    // Display values are HTML markup or encoded text; JavaScriptStringEncode
                    // escapes their quotes and backslashes so each one fits inside a JSON string.
                    // An absent value appears as the sentinel token.
                    serializedResult.Append(HttpUtility.JavaScriptStringEncode(attributeRecord));
                    serializedResult.Append("\"");
                }

                // end entity list

                serializedResult.Append("]");
            }

            // end records list
            serializedResult.Append("]}");

            // return data tables compatible JSON format
            return serializedResult.ToString();
        }

        #endregion
    }
}
