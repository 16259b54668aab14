namespace Elmerio.Communicators
{
    using System.Collections.Generic;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The profile property types the user profile services report, shared by both versions.
    /// </summary>
    internal static class SharePointProfileTypes
    {
        /// <summary>Adds the types: people are distinguished names, dates date-times, numbers integers or longs, the rest text.</summary>
        public static void AddTo(IDictionary<string, ValueType> dictionary)
        {
            dictionary.Add("big integer", ValueType.Long);
            dictionary.Add("binary", ValueType.Binary);
            dictionary.Add("boolean", ValueType.Boolean);
            dictionary.Add("date", ValueType.DateTime);
            dictionary.Add("datenoyear", ValueType.DateTime);
            dictionary.Add("datetime", ValueType.DateTime);
            dictionary.Add("email", ValueType.String);
            dictionary.Add("float", ValueType.String);
            dictionary.Add("guid", ValueType.Guid);
            dictionary.Add("HTML", ValueType.String);
            dictionary.Add("integer", ValueType.Integer);
            dictionary.Add("person", ValueType.DistinguishedName);
            dictionary.Add("string", ValueType.String);
            dictionary.Add("timezone", ValueType.String);
            dictionary.Add("unique identifier", ValueType.Guid);
            dictionary.Add("URL", ValueType.String);
        }
    }
}
