/*
 * Turns one stored attribute, a name paired with a typed value, into the object array a SharePoint
 * user profile field takes. ConvertAttributeToValues first resolves the attribute name to a
 * profile field type, then flattens multi-valued strings and distinguished names element by
 * element. Each element goes through ConvertAttributeValueToValue, which unwraps booleans,
 * integers and binaries, maps distinguished-name references to a profile name string through the
 * two adapters, and parses date-typed fields into DateTime. The caller supplies the field-type map
 * and both adapters.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    using Elmerio.Communicators;
    using Elmerio.Connectors;
    using ZenmeDor;
    using ZenmeDor.Collections;
    using ZenmeDor.IO;

    /// <summary>
    /// The sharepoint 2010 utilities.
    /// </summary>
    public static class SharePoint2010Utilities
    {
        #region Public Methods and Operators

        /// <summary>
        /// Converts the attribute key value pair to values.
        /// </summary>
        /// <param name="attribute">
        /// The attribute.
        /// </param>
        /// <param name="profileTypes">
        /// The profile Types.
        /// </param>
        /// <param name="referenceValueToUserProfileNameAdapter">
        /// The reference Value To User Profile Name Adapter.
        /// </param>
        /// <param name="userProfileToNameAdapter">
        /// The user Profile To Name Adapter.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        /// <exception cref="KeyNotFoundException">
        /// </exception>
        public static object[] ConvertAttributeToValues(KeyValuePair<GroupedNameValueCollectionKey, IValue> attribute, IDictionary<string, string> profileTypes, IValueAdapter<IUserProfileName, DistinguishedName> referenceValueToUserProfileNameAdapter, UserProfileNameToStringAdapter userProfileToNameAdapter)
        {
            // The key's string form is the profile property name, both for the type lookup and for
            // the error message.
            string attributeName = attribute.Key.ToString();

            // "UserProfileGUID" is renamed to "UserProfile_GUID" before the lookup, so
            // profileTypes must hold the underscored spelling for that field.
            if (attributeName == "UserProfileGUID")
            {
                attributeName = "UserProfile_GUID";
            }

            string fieldType;

            if (!profileTypes.TryGetValue(attributeName, out fieldType))
            {
                // An unknown name fails the whole attribute, and the message lists every known key
                // joined with ", " to show what was expected.
                throw new KeyNotFoundException(string.Format(SharePointResources.UnknownProfileTypeTemplate, attributeName, string.Join(", ", profileTypes.Keys)));
            }

            IValue value = attribute.Value;

            object[] values;

            // The field type is looked up once and applied to every element. For example, a
            // MultiValueString of three strings on a "string" field yields a three-element array
            // of strings.
            switch (value.ValueType)
            {
                case ValueType.MultiValueString:
                    {
                        // This cast relies on ValueType agreeing with the value's runtime type; a
                        // mismatch throws InvalidCastException.
                        MultiValue<StringValue> stringValues = (MultiValue<StringValue>)value;

                        var convertedValues = stringValues.Value.Select(stringValue => ConvertAttributeValueToValue(stringValue, fieldType, referenceValueToUserProfileNameAdapter, userProfileToNameAdapter));

                        values = convertedValues.ToArray();

                        break;
                    }

                case ValueType.MultiValueDistinguishedName:
                    {
                        MultiValue<DistinguishedNameValue> dnValues = (MultiValue<DistinguishedNameValue>)value;

                        var convertedValues = dnValues.Value.Select(stringValue => ConvertAttributeValueToValue(stringValue, fieldType, referenceValueToUserProfileNameAdapter, userProfileToNameAdapter));

                        values = convertedValues.ToArray();

                        break;
                    }

                default:
                    {
                        // Any other value, single-valued or not, becomes a one-element array.
                        values = new[] { ConvertAttributeValueToValue(value, fieldType, referenceValueToUserProfileNameAdapter, userProfileToNameAdapter) };

                        break;
                    }
            }

            return values;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts the attribute value to value.
        /// </summary>
        /// <param name="attributeValue">
        /// The attribute value.
        /// </param>
        /// <param name="fieldType">
        /// The field type.
        /// </param>
        /// <param name="referenceValueToUserProfileNameAdapter">
        /// The reference value to user profile name adapter.
        /// </param>
        /// <param name="userProfileToNameAdapter">
        /// The user profile to name adapter.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        private static object ConvertAttributeValueToValue(IValue attributeValue, string fieldType, IValueAdapter<IUserProfileName, DistinguishedName> referenceValueToUserProfileNameAdapter, UserProfileNameToStringAdapter userProfileToNameAdapter)
        {
            object value;

            // The value's own type is checked first; fieldType is consulted only for types that
            // reach the default branch.
            switch (attributeValue.ValueType)
            {
                case ValueType.Boolean:

                    value = ((BooleanValue)attributeValue).Value;

                    break;
                case ValueType.Integer:

                    value = ((IntegerValue)attributeValue).Value;

                    break;
                case ValueType.DistinguishedName:

                    // A reference is resolved in two steps: the distinguished name to a profile
                    // name, then that name to the string stored in the field.
                    DistinguishedName reference = ((DistinguishedNameValue)attributeValue).Value;

                    IUserProfileName profileName = referenceValueToUserProfileNameAdapter.Transform(reference);

                    value = userProfileToNameAdapter.Transform(profileName);

                    break;

                case ValueType.Binary:
                    value = ((BinaryValue)attributeValue).Value;
                    break;
                default:

                    // Only these three field types are parsed. RoundtripKind keeps the string's
                    // zone marker, so a trailing "Z" gives DateTimeKind.Utc. A string XmlConvert
                    // cannot read throws FormatException.
                    if (fieldType == "datetime" || fieldType == "date" || fieldType == "datenoyear")
                    {
                        // Parse dates to native format.
                        value = XmlConvert.ToDateTime(attributeValue.ToString(), XmlDateTimeSerializationMode.RoundtripKind);
                    }
                    else
                    {
                        // Every remaining type is passed through in its ToString form.
                        value = attributeValue.ToString();
                    }

                    break;
            }

            return value;
        }

        #endregion
    }
}
