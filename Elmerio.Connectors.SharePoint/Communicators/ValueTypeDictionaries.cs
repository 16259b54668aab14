namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The Identity Broker value type of each SharePoint 2010 profile property type.
    /// </summary>
    public class SharePoint2010ValueTypesToIdentityBrokerTypesDictionary : Dictionary<string, ValueType>
    {
        /// <summary>Initializes a new instance of the <see cref="SharePoint2010ValueTypesToIdentityBrokerTypesDictionary"/> class.</summary>
        public SharePoint2010ValueTypesToIdentityBrokerTypesDictionary()
            : base(StringComparer.OrdinalIgnoreCase)
        {
            SharePointProfileTypes.AddTo(this);
        }
    }

    /// <summary>
    /// The Identity Broker value type of each SharePoint 2007 profile property type.
    /// </summary>
    public class SharePoint2007ValueTypesToIdentityBrokerTypesDictionary : Dictionary<string, ValueType>
    {
        /// <summary>Initializes a new instance of the <see cref="SharePoint2007ValueTypesToIdentityBrokerTypesDictionary"/> class.</summary>
        public SharePoint2007ValueTypesToIdentityBrokerTypesDictionary()
            : base(StringComparer.OrdinalIgnoreCase)
        {
            SharePointProfileTypes.AddTo(this);
        }
    }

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

namespace ZenmeDor
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Merging of configuration elements.
    /// </summary>
    public static class XElementMergeExtensions
    {
        /// <summary>
        /// Merges <paramref name="source"/> into <paramref name="target"/>: its attributes are set on the
        /// target (replacing same-named ones) and copies of its child elements are added.
        /// </summary>
        public static void MergeElements(this XElement target, XElement source)
        {
            if (target == null) throw new ArgumentNullException("target");
            if (source == null) throw new ArgumentNullException("source");

            foreach (var attribute in source.Attributes())
            {
                target.SetAttributeValue(attribute.Name, attribute.Value);
            }

            foreach (var element in source.Elements())
            {
                target.Add(new XElement(element));
            }
        }
    }
}
