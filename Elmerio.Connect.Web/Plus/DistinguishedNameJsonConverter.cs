namespace Elmerio.Connect.Web
{
    using System;
    using System.Linq;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using ZenmeDor.IO;

    /// <summary>
    /// Reads a distinguished name from the API's JSON: its string form ("CN=a,DC=b"), or an object
    /// whose "Components" hold each component's "AttributeType" and "AttributeValue"; writes its
    /// string form.
    /// </summary>
    public class DistinguishedNameJsonConverter : JsonConverter
    {
        /// <inheritdoc/>
        public override bool CanConvert(Type objectType)
        {
            return typeof(DistinguishedName).IsAssignableFrom(objectType);
        }

        /// <inheritdoc/>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            if (token.Type == JTokenType.Null)
            {
                return null;
            }

            if (token.Type == JTokenType.String)
            {
                return (DistinguishedName)(string)token;
            }

            var components = token["Components"] as JArray;
            if (components != null)
            {
                return (DistinguishedName)string.Join(",", components.Select(component => (string)component["AttributeType"] + "=" + (string)component["AttributeValue"]));
            }

            throw new JsonSerializationException("A distinguished name is a string or an object with Components.");
        }

        /// <inheritdoc/>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value == null ? null : value.ToString());
        }
    }
}
