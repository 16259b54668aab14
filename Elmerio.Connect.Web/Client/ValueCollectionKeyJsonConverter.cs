namespace Elmerio.Connect.Web.Client
{
    using System;
    using Elmerio.Product.IdentityBroker;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using ZenmeDor;

    /// <summary>
    /// Reads and writes the field keys of the API's data contracts (GroupedNameValueCollectionKey of
    /// schemas, AdapterEntityValueCollectionKey of joins, mappings, filters and priorities): written as
    /// the field name ("group.value" for a grouped field), read from that string or from an object
    /// with GroupName / ValueName.
    /// </summary>
    public class ValueCollectionKeyJsonConverter : JsonConverter
    {
        /// <inheritdoc/>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(GroupedNameValueCollectionKey) || objectType == typeof(AdapterEntityValueCollectionKey);
        }

        /// <inheritdoc/>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            if (token.Type == JTokenType.Null)
            {
                return null;
            }

            string groupName = null;
            string valueName;
            if (token.Type == JTokenType.Object)
            {
                groupName = (string)token["GroupName"];
                valueName = (string)token["ValueName"];
            }
            else
            {
                valueName = (string)token;
            }

            if (objectType == typeof(AdapterEntityValueCollectionKey))
            {
                return new AdapterEntityValueCollectionKey(string.IsNullOrEmpty(groupName) ? valueName : groupName + "." + valueName);
            }

            return string.IsNullOrEmpty(groupName) ? new GroupedNameValueCollectionKey(valueName) : new GroupedNameValueCollectionKey(groupName, valueName);
        }

        /// <inheritdoc/>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value == null ? null : value.ToString());
        }
    }
}
