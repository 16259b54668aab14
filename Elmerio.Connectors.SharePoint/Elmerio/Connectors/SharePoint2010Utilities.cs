namespace Elmerio.Connectors
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;

	using ZenmeDor;

	using ValueType = ZenmeDor.ValueType;

	/// <summary>
	/// Utilities for converting entity attribute values to SharePoint user profile values.
	/// </summary>
	public static class SharePoint2010Utilities
	{
		/// <summary>
		/// Create Values array from a single attribute and field type.
		/// </summary>
		/// <param name="attribute">Attribute to use for conversion.</param>
		/// <param name="profileTypes">Dictionary of UserProfile schema field names and types.</param>
		/// <param name="referenceValueToUserProfileNameAdapter">Value adapter to transform <see cref="DistinguishedName"/> references to <see cref="IUserProfileName"/> account names.</param>
		/// <param name="userProfileToNameAdapter">Adapter to transform <see cref="IUserProfileName"/> to strings.</param>
		public static object[] ConvertAttributeToValues(
			KeyValuePair<GroupedNameValueCollectionKey, IValue> attribute,
			IDictionary<string, string> profileTypes,
			IValueAdapter<IUserProfileName, DistinguishedName> referenceValueToUserProfileNameAdapter,
			UserProfileNameToStringAdapter userProfileToNameAdapter)
		{
			var fieldName = attribute.Key.ToString();
			// The entity field "UserProfileGUID" is stored in the profile schema as
			// "UserProfile_GUID"; every other name is looked up unchanged.
			var schemaLookupName = fieldName == "UserProfileGUID" ? "UserProfile_GUID" : fieldName;
			// The indexer throws KeyNotFoundException when the schema has no entry for the field,
			// so every written attribute must exist in profileTypes.
			var fieldType = profileTypes[schemaLookupName];
			var attributeValue = attribute.Value;
			var attributeType = attributeValue.ValueType;
			object[] values;
			// Multi-valued attributes produce one array element per value, in order; an empty
			// multi-value gives an empty array. Any single value gives an array of length one.
			switch (attributeType)
			{
				case ValueType.MultiString:
					var stringValues = (MultiValue<StringValue>)attributeValue;

					values = stringValues.Value
						.Select(stringValue => ConvertAttributeValueToValue(stringValue, fieldType, referenceValueToUserProfileNameAdapter, userProfileToNameAdapter))
						.ToArray();
					break;
				case ValueType.MultiDistinguishedName:
					var referenceValues = (MultiValue<DistinguishedNameValue>)attributeValue;

					values = referenceValues.Value
						.Select(stringValue => ConvertAttributeValueToValue(stringValue, fieldType, referenceValueToUserProfileNameAdapter, userProfileToNameAdapter))
						.ToArray();
					break;
				default:
					values = new[]
					{
						ConvertAttributeValueToValue(attributeValue, fieldType, referenceValueToUserProfileNameAdapter, userProfileToNameAdapter)
					};
					break;
			}

			return values;
		}

		/// <summary>
		/// Convert an entity attribute value to a JSOM-condition value.
		/// </summary>
		/// <param name="attributeValue">Attribute value to convert. Not null.</param>
		/// <param name="fieldType">Profile property type for the attribute.</param>
		/// <param name="referenceValueToUserProfileNameAdapter">Value adapter to transform <see cref="DistinguishedName"/> references to <see cref="IUserProfileName"/> account names.</param>
		/// <param name="userProfileToNameAdapter">Adapter to transform <see cref="IUserProfileName"/> to strings.</param>
		/// <returns>Converted attribute value.</returns>
		private static object ConvertAttributeValueToValue(
			IValue attributeValue,
			string fieldType,
			IValueAdapter<IUserProfileName, DistinguishedName> referenceValueToUserProfileNameAdapter,
			UserProfileNameToStringAdapter userProfileToNameAdapter)
		{
			object value;
			switch (attributeValue.ValueType)
			{
				case ValueType.Boolean:
					value = ((BooleanValue)attributeValue).Value;
					break;
				case ValueType.Integer:
					value = ((IntegerValue)attributeValue).Value;
					break;
				case ValueType.DistinguishedName:
					// Distinguished names go through two adapters: first to a user profile name,
					// then to the account name string written to the profile.
					var varietyDistinguishedName = ((DistinguishedNameValue)attributeValue).Value;
					var userProfileName = referenceValueToUserProfileNameAdapter.Transform(varietyDistinguishedName);
					value = userProfileToNameAdapter.Transform(userProfileName);
					break;
				case ValueType.Binary:
					value = ((BinaryValue)attributeValue).Value;
					break;
				default:
					// Only these three profile types are parsed as dates; any other string-like
					// value is sent as its text form.
					if (fieldType == "datetime" || fieldType == "date" || fieldType == "datenoyear")
					{
						// The value text must be in XML date-time format or XmlConvert throws
						// FormatException. RoundtripKind keeps the offset kind, so
						// "2010-05-01T10:00:00Z" stays UTC and a value without zone stays
						// Unspecified.
						value = XmlConvert.ToDateTime(attributeValue.ToString(), XmlDateTimeSerializationMode.RoundtripKind);
					}
					else
					{
						value = attributeValue.ToString();
					}

					break;
			}

			return value;
		}
	}
}
