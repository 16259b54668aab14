/*
 * Turns locker entities into display strings and into the JSON payload of a paged data table.
 * Serialize writes the response header fields and column list, then for each entity calls
 * EntityDisplayValues, which goes through InnerEntityDisplayValues and picks a formatter by the
 * schema's value type from two static tables. Missing and null values become a shared token that
 * page script can detect with IsNullFunction output. Long or binary values are replaced by
 * JavaScript links that open them in full.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.Plus;
using Elmerio.Product.IdentityBroker;
using Elmerio.Connect.Web.Extensions;
using ZenmeDor.Configuration;
using System;
using System.Web;
using System.Collections;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Serializes locker entities for dynamic datatable model
    /// </summary>
    public static class LockerEntitySerializer
    {
        /// <summary>
        /// Display strings longer than this many characters are shown as a link instead of inline
        /// text.
        /// </summary>
        private const int MaxDisplayLength = 100;

        /// <summary>
        /// Shared fallback: plain ToString, used directly for scalar types and whenever a typed
        /// cast fails.
        /// </summary>
        private static readonly Func<object, string> ServerSidePassthrough = value => value.ToString();
        /// <summary>
        /// Raw providers are checked first and their output is returned as is, skipping the length
        /// limit and HTML encoding; binary values become a DisplayBinary link whose argument is
        /// JavaScript string encoded.
        /// </summary>
        private static readonly IDictionary<ValueType, Func<object, string>> EntityValueTypeRawDisplayProviders = new Dictionary<ValueType, Func<object, string>>
            {
                {
                    ValueType.Binary, value =>
                        "<a href=\"javascript:DisplayBinary('" + HttpUtility.JavaScriptStringEncode(value.ToString()) + "');\">" + EntitySchemaResources.SerializerDisplayBinaryText + "</a>"
                }
            };
        /// <summary>
        /// Formatters keyed by value type; a type found in neither table makes the indexer in
        /// InnerEntityDisplayValues throw KeyNotFoundException. DateTime uses a fixed
        /// day/abbreviated-month/year pattern and Timestamp adds hours, minutes and seconds, both
        /// with the invariant culture, while TimeSpan uses the culture-sensitive g form; each falls
        /// back to ToString when the value is not of that boxed type, such as a string.
        /// </summary>
        private static readonly IDictionary<ValueType, Func<object, string>> EntityValueTypeDisplayProviders = new Dictionary<ValueType, Func<object, string>>
        {
            { ValueType.Boolean, ServerSidePassthrough },
            { ValueType.Byte, ServerSidePassthrough },
            { ValueType.SByte, ServerSidePassthrough },
            { ValueType.Int16, ServerSidePassthrough },
            { ValueType.UInt16, ServerSidePassthrough },
            { ValueType.Int32, ServerSidePassthrough },
            { ValueType.Int64, ServerSidePassthrough },
            { ValueType.Decimal, ServerSidePassthrough },
            { ValueType.Float, ServerSidePassthrough },
            { ValueType.Double, ServerSidePassthrough },

            { ValueType.DistinguishedName, DeserializeDn },

            {
                ValueType.DateTime, value => 
                    (value as DateTime?)?.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture)
                    ?? ServerSidePassthrough(value)
            },
            {
                ValueType.Timespan, value =>
                    (value as TimeSpan?)?.ToString("g")
                    ?? ServerSidePassthrough(value)
            },
            {
                ValueType.Timestamp, (value) =>
                    (value as TimestampValue?)?.Value.ToString("dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                    ?? ServerSidePassthrough(value)
            },
            {
                ValueType.BooleanMulti, PassthroughMultiValue
            },
            {
                ValueType.ByteMulti, PassthroughMultiValue
            },
            {
                ValueType.SByteMulti, PassthroughMultiValue
            },
            {
                ValueType.Int16Multi, PassthroughMultiValue
            },
            {
                ValueType.UInt16Multi, PassthroughMultiValue
            },
            {
                ValueType.Int32Multi, PassthroughMultiValue
            },
            {
                ValueType.Int64Multi, PassthroughMultiValue
            },
            {
                ValueType.DecimalMulti, PassthroughMultiValue
            },
            {
                ValueType.FloatMulti, PassthroughMultiValue
            },
            {
                ValueType.DoubleMulti, PassthroughMultiValue
            },
            {
                ValueType.DateTimeMulti, PassthroughMultiValue
            },
            {
                ValueType.TimespanMulti, PassthroughMultiValue
            },
            {
                ValueType.TimestampMulti, PassthroughMultiValue
            },
            {
                ValueType.BinaryMulti, PassthroughMultiValue
            },
            {
                ValueType.DistinguishedNameMulti, (obj) => DeserializeMultiValue(obj, DeserializeDn)
            },
            {
                ValueType.String, ServerSidePassthrough
            },
        };

        /// <summary>
        /// A JObject is converted back to a DistinguishedName with DistinguishedNameJsonConverter
        /// and shown through its ToString; any other value falls back to ToString.
        /// </summary>
        private static string DeserializeDn(object value)
        {
            if (value is JObject jobj)
            {
                return jobj.ToObject<DistinguishedName>(JsonSerializer.CreateDefault(new JsonSerializerSettings
                {
                    Converters = new JsonConverter[] { new DistinguishedNameJsonConverter() }
                })).ToString();
            }

            return ServerSidePassthrough(value);
        }

        /// <summary>
        /// A JArray is joined with a comma and space after formatting each element with
        /// innerProvider, so [1, 2, 3] gives 1, 2, 3; multi-valued distinguished names pass
        /// DeserializeDn here, and anything other than a JArray falls back to ToString.
        /// </summary>
        private static string DeserializeMultiValue(object value, Func<object, string> innerProvider)
        {
            if (value is JArray jarr)
            {
                return string.Join(", ", jarr.Select((JToken token) => innerProvider(token.Value<object>())));
            }

            return ServerSidePassthrough(value);
        }

        private static string PassthroughMultiValue(object value) => DeserializeMultiValue(value, ServerSidePassthrough);

        /// <summary>
        /// Uses ordinal string comparison against the null token, so a null argument returns false.
        /// </summary>
        public static bool IsNull(string value)
        {
            return string.Equals(value, ElmerioNullValueToken);
        }

        /// <summary>
        /// valueName is inserted as is, so it must already be a valid JavaScript expression.
        /// </summary>
        public static string IsNullFunction(string valueName)
        {
            // Produces a JavaScript comparison for the page script, for example row ===
            // "{{ELMERIONullValue}}".
            return valueName + " === \"" + ElmerioNullValueToken + "\"";
        }

        public const string ElmerioNullValueToken = "{{ELMERIONullValue}}";

        public static string NullDisplay() => DisplaySpecial(EntitySchemaResources.NullText);
        public static string AllDisplay() => DisplaySpecial(EntitySchemaResources.AllText);

        /// <summary>
        /// Serializes locker entity collection information to JSON
        /// </summary>
        public static string Serialize(IEnumerable<LockerEntityInformation> entities, IDictionary<AdapterEntityValueCollectionKey, ValueType> schema, int sEcho, int iTotalRecords, int iTotalDisplayRecords)
        {
            var builder = new StringBuilder();
            // Keys are captured once so the sColumns header and every row use the same column
            // order.
            var keys = schema.Keys.ToArray();

            // Createa JSON Response Object
            builder.Append("{\"sEcho\": ");
            builder.Append(sEcho);
            builder.Append(", \"iTotalRecords\": ");
            builder.Append(iTotalRecords);
            builder.Append(", \"iTotalDisplayRecords\": ");
            builder.Append(iTotalDisplayRecords);
            builder.Append(", \"sColumns\": \"");
            // sColumns is a single comma-separated string starting with EntityId, so two schema
            // keys K1 and K2 give "EntityId,K1,K2".
            builder.Append(EntityIdColumnName);
            builder.Append(",");
            builder.Append(string.Join(",", keys.Select(key => key.ToString())));
            builder.Append("\", \"aaData\": [");

            var first = true;
            foreach (var entity in entities)
            {
                // first and innerFirst put separators only between items, so no trailing comma
                // appears and an empty entity list gives an empty aaData array.
                if (!first)
                    builder.Append(", ");
                first = false;
                // Each row starts with the entity id as a quoted string, followed by one quoted
                // display value per schema key, for example ["id", "v1", "v2"].
                builder.Append("[").Append("\"").Append(entity.EntityId).Append("\", ");


                var displayValues = EntityDisplayValues(entity, schema);
                var innerFirst = true;
                foreach (var valueSchema in keys)
                {
                    if (!innerFirst)
                        builder.Append(", ");
                    innerFirst = false;
                    builder.Append("\"");
                    var display = displayValues[valueSchema.ToString()];
                    // Display values may already hold HTML or link markup; JavaScript string
                    // encoding here only escapes them for the quoted string.
                    builder.Append(HttpUtility.JavaScriptStringEncode(display));
                    builder.Append("\"");
                }
                builder.Append("]");
            }
            builder.Append("]}");
            return builder.ToString();
        }


        public const string EntityIdColumnName = "EntityId";

        /// <summary>
        /// Gets a dictionary of value column names to display strings from entity and schema.
        /// </summary>
        /// <param name="entity">Entity to process</param>
        /// <param name="schemaConfiguration">Schema configuration for <paramref name="entity"/>.</param>
        /// <returns>Dictionary of keys mapping full names of the value columns to their display forms.</returns>
        public static IDictionary<AdapterEntityValueCollectionKey, string> EntityDisplayValues(this LockerEntityInformation entity, IDictionary<AdapterEntityValueCollectionKey, ValueType> schemaConfiguration)
            => InnerEntityDisplayValues(entity.Values, schemaConfiguration);

        /// <summary>
        /// Gets a dictionary of value column names to display strings from entity and schema.
        /// </summary>
        /// <param name="entity">Entity to process</param>
        /// <param name="schemaConfiguration">Schema configuration for <paramref name="entity"/>.</param>
        /// <returns>Dictionary of keys mapping full names of the value columns to their display forms.</returns>
        public static IDictionary<AdapterEntityValueCollectionKey, string> EntityDisplayValues(this EntityInformation entity, IDictionary<AdapterEntityValueCollectionKey, ValueType> schemaConfiguration)
            => InnerEntityDisplayValues(entity.Values, schemaConfiguration);

        /// <summary>
        /// Produces one entry per schema key even when the entity lacks that value, so every row
        /// has a full set of columns; entity values not in the schema are ignored.
        /// </summary>
        private static Dictionary<AdapterEntityValueCollectionKey, string> InnerEntityDisplayValues(IDictionary<string, object> entityValues, IDictionary<AdapterEntityValueCollectionKey, ValueType> schemaConfiguration)
        {
            return schemaConfiguration.Select(row => row.Key).ToDictionary(key => key, valueKey =>
            {
                var valueKeyString = valueKey.ToString();
                if (entityValues.TryGetValue(valueKeyString, out var value))
                {
                    if (value != null)
                    {
                        // Raw providers take precedence over the ordinary table, and only ordinary
                        // output goes through the length check and HTML encoding.
                        var schema = schemaConfiguration[valueKey];
                        if (EntityValueTypeRawDisplayProviders.TryGetValue(schema, out var rawDisplayer))
                        {
                            return rawDisplayer(value);
                        }

                        var displayString = EntityValueTypeDisplayProviders[schema](value);
                        // For example, a 101-character string becomes a DisplayLongText link
                        // carrying the full text, while a 100-character string is HTML encoded and
                        // shown inline.
                        if (displayString.Length > MaxDisplayLength)
                        {
                            return "<a href=\"javascript:DisplayLongText('" + HttpUtility.JavaScriptStringEncode(displayString) + "');\">" + EntitySchemaResources.SerializerDisplayLongText + "</a>";
                        }

                        return HttpUtility.HtmlEncode(displayString);

                    }

                    // A present but null value and a missing key both yield the same token,
                    // returned unencoded so IsNull and IsNullFunction can match it exactly.
                    return ElmerioNullValueToken;
                }

                return ElmerioNullValueToken;
            });
        }
        /// <summary>
        /// Wraps content in a grey italic span without HTML encoding it.
        /// </summary>
        private static string DisplaySpecial(string content) => "<span style='color:#aaa6a0;'><i>" + content + "</i></span>";
    }
}
