/*
 * Reads typed values from XML attributes and child elements. Each public AttributeXxxValue pair
 * forwards to one of two AttributeValueGeneric overloads along with a private ConvertXxx function.
 * The overload without a default requires the attribute and throws the ArgumentException from
 * MissingAttributeExceptionFactory when it is absent; the other overload returns the default
 * instead. Converters receive the element and name alongside the raw string only so that a parse
 * failure can be rewrapped by InvalidFormatExceptionFactory into an ArgumentException naming the
 * attribute and element, with the original kept as inner exception. Child elements go through
 * ChildElementValue instead, and GetCredentials assembles a NetworkCredential from up to three
 * attributes.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ZenmeDor
{
	/// <summary>A static class containing extension methods for dealing with XML conversions.</summary>
	public static class XElementExtensions
	{
		/// <summary>
		/// Parses with XmlConvert, which uses the invariant XML Schema number form, so "42" and "
		/// -7 " parse but "1,000" gives a FormatException and "2147483648" gives an
		/// OverflowException. Both are rewrapped.
		/// </summary>
		private static int ConvertInteger(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				return XmlConvert.ToInt32(elementValue);
			}
			catch (FormatException formatEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, formatEx);
			}
			catch (OverflowException overflowEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, overflowEx);
			}
		}

		/// <summary>
		/// Uses the same parse as ConvertInteger but is typed int? so it can be used as the
		/// conversion for ChildElementValue&lt;int?&gt;. It never returns null itself; null only
		/// arrives as the caller's default.
		/// </summary>
		private static int? ConvertIntegerNullable(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				return XmlConvert.ToInt32(elementValue);
			}
			catch (FormatException formatEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, formatEx);
			}
			catch (OverflowException overflowEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, overflowEx);
			}
		}

		/// <summary>
		/// Tries the XML duration form first, so "PT90S" gives 90 seconds. Any failure there, of
		/// any exception type, falls through to TimeSpan.Parse, so "00:01:30" also gives 90
		/// seconds. When both fail, only the TimeSpan.Parse exception reaches the outer handlers
		/// and gets rewrapped.
		/// </summary>
		private static TimeSpan ConvertTimeSpan(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				try
				{
					return XmlConvert.ToTimeSpan(elementValue);
				}
				catch
				{
					// fall back to token conversion
					return TimeSpan.Parse(elementValue);
				}
			}
			catch (ArgumentNullException argNullEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, argNullEx);
			}
			catch (FormatException formatEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, formatEx);
			}
			catch (OverflowException overflowEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, overflowEx);
			}
		}

		/// <summary>
		/// Builds the DirectoryInfo without checking that the directory exists; only the shape of
		/// the path is validated. An empty path or invalid characters (ArgumentException) and an
		/// overlong path are rewrapped.
		/// </summary>
		private static DirectoryInfo ConvertDirectoryInfo(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				return new DirectoryInfo(elementValue);
			}
			catch (ArgumentException argNullEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, argNullEx);
			}
			catch (PathTooLongException pathTooLng)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, pathTooLng);
			}
		}

		/// <summary>
		/// Like ConvertDirectoryInfo, the file does not need to exist; only path errors from the
		/// FileInfo constructor are rewrapped.
		/// </summary>
		private static FileInfo ConvertFileInfo(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				return new FileInfo(elementValue);
			}
			catch (ArgumentException argNullEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, argNullEx);
			}
			catch (PathTooLongException pathTooLng)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, pathTooLng);
			}
		}

		/// <summary>
		/// Parses in the invariant XML Schema form; text outside the long range raises
		/// OverflowException, which is rewrapped like a format error.
		/// </summary>
		private static long ConvertLong(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				return XmlConvert.ToInt64(elementValue);
			}
			catch (FormatException formatEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, formatEx);
			}
			catch (OverflowException overflowEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, overflowEx);
			}
		}

		/// <summary>
		/// XmlConvert decimal parsing accepts plain notation such as "12.50" and uses "." as the
		/// separator regardless of culture.
		/// </summary>
		private static decimal ConvertDecimal(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				return XmlConvert.ToDecimal(elementValue);
			}
			catch (FormatException formatEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, formatEx);
			}
			catch (OverflowException overflowEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, overflowEx);
			}
		}

		/// <summary>
		/// The Utc serialization mode converts a value carrying an offset to UTC and marks the
		/// result as UTC, so callers always receive UTC times.
		/// </summary>
		private static DateTime ConvertTimestamp(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				return XmlConvert.ToDateTime(elementValue, XmlDateTimeSerializationMode.Utc);
			}
			catch (FormatException formatEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, formatEx);
			}
			catch (OverflowException overflowEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, overflowEx);
			}
		}

		/// <summary>
		/// XmlConvert accepts the XML Schema tokens "INF", "-INF" and "NaN" as well as ordinary
		/// invariant numbers.
		/// </summary>
		private static double ConvertDouble(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				return XmlConvert.ToDouble(elementValue);
			}
			catch (FormatException formatEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, formatEx);
			}
			catch (OverflowException overflowEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, overflowEx);
			}
		}

		/// <summary>
		/// Accepts the same forms as ConvertDouble; a value too large for float is reported through
		/// the rewrapped exception.
		/// </summary>
		private static float ConvertSingle(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				return XmlConvert.ToSingle(elementValue);
			}
			catch (FormatException formatEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, formatEx);
			}
			catch (OverflowException overflowEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, overflowEx);
			}
		}

		/// <summary>
		/// XmlConvert accepts only "true", "false", "1" and "0". On any failure the text is retried
		/// with Convert.ToBoolean, which also takes "True" or "FALSE" with surrounding spaces. Text
		/// such as "yes" fails both and its FormatException is rewrapped.
		/// </summary>
		private static bool ConvertBoolean(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				try
				{
					return XmlConvert.ToBoolean(elementValue);
				}
				catch
				{
					// fall back to token conversion
					return Convert.ToBoolean(elementValue);
				}
			}
			catch (FormatException formatEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, formatEx);
			}
		}

		/// <summary>Returns the string value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <returns>The string value of the attribute.</returns>
		public static string AttributeValue(this XElement sourceElement, XName attributeName)
		{
			// check params
			if (sourceElement == null)
			{
				// Unlike the generic helpers, this method does not check attributeName for null.
				throw new ArgumentNullException("sourceElement");
			}

			// A present but empty attribute yields "", not an error; only absence throws.
			var attribute = sourceElement.Attribute(attributeName);
			if (attribute == null)
			{
				// The exception comes from MissingAttributeExceptionFactory, so callers see
				// ArgumentException rather than a null result.
				throw XElementExtensions.MissingAttributeExceptionFactory(sourceElement, attributeName);
			}

			var stringValue = attribute.Value;

			return stringValue;
		}

		/// <summary>
		/// The message formats the whole element through its ToString, so it includes the element's
		/// full XML content.
		/// </summary>
		private static ArgumentException MissingAttributeExceptionFactory(XElement sourceElement, XName attributeName)
		{
			return new ArgumentException(string.Format("Missing {0} attribute in {1}", attributeName, sourceElement));
		}

		/// <summary>
		/// All converters funnel their parse failures through here, so a caller only needs to catch
		/// ArgumentException and can read the inner exception for the cause.
		/// </summary>
		private static ArgumentException InvalidFormatExceptionFactory(XElement sourceElement, XName attributeName, Exception innerException)
		{
			return new ArgumentException(string.Format("Incorrect value {0} attribute in {1}", attributeName, sourceElement), innerException);
		}

		/// <summary>Returns the string value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="defaultValue">The default value for the attribute should it not be present.</param>
		/// <returns>The string value of the attribute.</returns>
		public static string AttributeValue(this XElement sourceElement, XName attributeName, string defaultValue)
		{
			// check params
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}

			// The default applies only when the attribute is absent; an attribute present with
			// empty text returns "".
			string stringValue;

			var attribute = sourceElement.Attribute(attributeName);
			if (attribute != null)
			{
				stringValue = attribute.Value;
			}
			else
			{
				stringValue = defaultValue;
			}

			return stringValue;
		}

		/// <summary>Returns the enum value of the specified attribute of the specified element.</summary>
		/// <typeparam name="T">The enumeration type.</typeparam>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="defaultValue">The default value for the attribute should it not be present.</param>
		/// <returns>The enum value of the attribute.</returns>
		public static T ParseAttributeValueAsEnum<T>(this XElement sourceElement, XName attributeName, T defaultValue)
		{
			// A present attribute whose text does not match any enum member throws even though a
			// default was supplied.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ParseEnum<T>);
		}

		/// <summary>Returns the enum value of the specified attribute of the specified element.</summary>
		/// <typeparam name="T">The enumeration type.</typeparam>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <returns>
		/// The enum value of the attribute.
		/// </returns>
		public static T ParseAttributeValueAsEnum<T>(this XElement sourceElement, XName attributeName)
		{
			// Requires the attribute; absence and bad text both surface as ArgumentException.
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ParseEnum<T>);
		}

		/// <summary>Returns the boolean indicating the presence of an attribute in the element specified.</summary>
		/// <param name="sourceElement">The element which is to be inspected for the existence of the attribute.</param>
		/// <param name="attributeName">The name od the attribute in question.</param>
		/// <returns>True if the attribute exists otherwise false.</returns>
		public static bool AttributeExists(this XElement sourceElement, XName attributeName)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}

			if (attributeName == null)
			{
				throw new ArgumentNullException("attributeName");
			}

			// Attributes(name).Any() reports presence only; an attribute with an empty value still
			// counts as existing.
			var attributeExists = sourceElement.Attributes(attributeName).Any();

			return attributeExists;
		}

		/// <summary>Returns the integer value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="defaultValue">The default value for the attribute should it not be present.</param>
		/// <returns>The integer value of specified attribute.</returns>
		public static int AttributeIntegerValue(this XElement sourceElement, XName attributeName, int defaultValue)
		{
			// The default is used only when the attribute is absent; a present attribute with
			// unparsable text throws rather than falling back to the default.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertInteger);
		}

		/// <summary>Returns the integer value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <returns>The integer value of the attribute.</returns>
		public static int AttributeIntegerValue(this XElement sourceElement, XName attributeName)
		{
			// Requires the attribute, so absence and bad text both end in ArgumentException.
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertInteger);
		}

		/// <summary>Returns the long integer value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="defaultValue">The default value for the attribute should it not be present.</param>
		/// <returns>The long integer value of the attribute.</returns>
		public static long AttributeLongValue(this XElement sourceElement, XName attributeName, long defaultValue)
		{
			// Follows the same default rule as AttributeIntegerValue, but uses 64-bit range
			// checking.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertLong);
		}

		/// <summary>Returns the long integer value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <returns>The long integer value of the attribute.</returns>
		public static long AttributeLongValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertLong);
		}

		/// <summary>Returns the double value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="defaultValue">The default value for the attribute should it not be present.</param>
		/// <returns>The double value of the attribute.</returns>
		public static double AttributeDoubleValue(this XElement sourceElement, XName attributeName, double defaultValue)
		{
			// A present attribute holding "NaN" returns NaN rather than the default.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertDouble);
		}

		/// <summary>Returns the single value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <returns>The single value of the attribute.</returns>
		public static float AttributeSingleValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertSingle);
		}

		/// <summary>Returns the single value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="defaultValue">The default value for the attribute should it not be present.</param>
		/// <returns>The single value of the attribute.</returns>
		public static float AttributeSingleValue(this XElement sourceElement, XName attributeName, float defaultValue)
		{
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertSingle);
		}

		/// <summary>Returns the double value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <returns>The double value of the attribute.</returns>
		public static double AttributeDoubleValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertDouble);
		}

		/// <summary>Returns the boolean value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="defaultValue">The default value for the attribute should it not be present.</param>
		/// <returns>The boolean value of the attribute.</returns>
		public static bool AttributeBooleanValue(this XElement sourceElement, XName attributeName, bool defaultValue)
		{
			// A present attribute always goes through ConvertBoolean, so "yes" throws rather than
			// returning the default.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertBoolean);
		}

		/// <summary>Returns the boolean value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <returns>The boolean value of the attribute.</returns>
		public static bool AttributeBooleanValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertBoolean);
		}

		/// <summary>Returns the value of the specified attribute of the specified element as a DateTime.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="defaultValue">The default value for the attribute should it not be present.</param>
		/// <returns>The datetime value of the attribute.</returns>
		public static DateTime AttributeDateTimeValue(this XElement sourceElement, XName attributeName, DateTime defaultValue)
		{
			// The default is returned exactly as passed and is not converted to UTC, unlike values
			// that are parsed.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertTimestamp);
		}

		/// <summary>Returns the value of the specified attribute of the specified element as a DateTime.  This version of the method will throw an exception if the attribute does not exist.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <returns>The datetime value of the attribute.</returns>
		public static DateTime AttributeDateTimeValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertTimestamp);
		}

		/// <summary>Returns the decimal value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="defaultValue">The default value for the attribute should it not be present.</param>
		/// <returns>The decimal value of the attribute.</returns>
		public static decimal AttributeDecimalValue(this XElement sourceElement, XName attributeName, decimal defaultValue)
		{
			// Follows the same rule: the default applies only when the attribute is absent.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertDecimal);
		}

		/// <summary>Returns the decimal value of the specified attribute of the specified element.</summary>
		/// <param name="sourceElement">The element which contains the attribute.</param>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <returns>The decimal value of the attribute.</returns>
		public static decimal AttributeDecimalValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertDecimal);
		}

		/// <summary>Returns the target directory from an attribute.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>A directory as specified by the attribute.</returns>
		public static DirectoryInfo AttributeDirectoryInfoValue(this XElement sourceElement, XName attributeName, DirectoryInfo defaultValue)
		{
			// The default DirectoryInfo instance is returned as given and may be null.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertDirectoryInfo);
		}

		/// <summary>Returns the target directory from an attribute.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <returns>A directory as specified by the attribute.</returns>
		public static DirectoryInfo AttributeDirectoryInfoValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertDirectoryInfo);
		}

		/// <summary>Returns the information about a target file from an attribute.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>A file information instance as specified by the attribute.</returns>
		public static FileInfo AttributeFileInfoValue(this XElement sourceElement, XName attributeName, FileInfo defaultValue)
		{
			// The default FileInfo is returned unchanged, and no existence check is made on either
			// path.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertFileInfo);
		}

		/// <summary>Returns information about a target file from an attribute.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <returns>A file information instance as specified by the attribute.</returns>
		public static FileInfo AttributeFileInfoValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertFileInfo);
		}

		/// <summary>Returns an X509 Certificate instance from an attribute.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>An X509Certificate instance as specified by the attribute.</returns>
		public static X509Certificate AttributeX509CertificateValue(this XElement sourceElement, XName attributeName, X509Certificate defaultValue)
		{
			// The certificate is loaded from the file named by the attribute only when the
			// attribute exists; otherwise the default is returned.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertX509CertificateInfo);
		}

		/// <summary>Returns an X509 Certificate instance from an attribute.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <returns>An X509Certificate instance as specified by the attribute.</returns>
		public static X509Certificate AttributeX509CertificateValue(this XElement sourceElement, XName attributeName)
		{
			// Requires the attribute, and the named file is read on every call.
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertX509CertificateInfo);
		}

		private static X509Certificate ConvertX509CertificateInfo(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				// The attribute text is treated as a certificate file path and read at call time;
				// only ArgumentException from this call is rewrapped.
				return X509Certificate.CreateFromCertFile(elementValue);
			}
			catch (ArgumentException argNullEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, argNullEx);
			}
		}

		private static T ParseEnum<T>(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				// The parse ignores case and accepts member names, comma-separated flag names, or
				// numeric text, so "warning" matches a member named Warning. Numeric text such as
				// "7" parses even when no member has that value. If T is not an enum type,
				// Enum.Parse throws ArgumentException, which is rewrapped as a format error.
				return (T)Enum.Parse(typeof(T), elementValue, true);
			}
			catch (ArgumentException argExc)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, argExc);
			}
			catch (OverflowException oflEx)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, oflEx);
			}
		}

		/// <summary>Returns a Uri instance from an attribute.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>A Uri instance as specified by the attribute.</returns>
		public static Uri AttributeUriValue(this XElement sourceElement, XName attributeName, Uri defaultValue)
		{
			// A present attribute must hold an absolute URI; otherwise it throws instead of using
			// the default.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertUri);
		}

		/// <summary>Returns a Uri instance from an attribute.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <returns>A Uri instance as specified by the attribute.</returns>
		public static Uri AttributeUriValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertUri);
		}

		/// <summary>Gets the guid value from the attribute,</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>A Guid instance from the attribute.</returns>
		public static Guid AttributeGuidValue(this XElement sourceElement, XName attributeName, Guid defaultValue)
		{
			// Any failure while parsing a present attribute throws rather than returning the
			// default.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertGuid);
		}

		/// <summary>Gets the guid value from the attribute,</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <returns>A Guid instance from the attribute.</returns>
		public static Guid AttributeGuidValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertGuid);
		}

		private static Guid ConvertGuid(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				// XmlConvert.ToGuid accepts the textual forms Guid understands, such as 32 hex
				// digits with or without hyphens and braces.
				return XmlConvert.ToGuid(elementValue);
			}
			catch (Exception ex)
			{
				// Every exception type is caught here, so any parse failure becomes the uniform
				// ArgumentException.
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, ex);
			}
		}

		private static Uri ConvertUri(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				// The single-argument Uri constructor needs an absolute URI; relative text such as
				// "folder/file" raises UriFormatException, which is rewrapped.
				return new Uri(elementValue);
			}
			catch (ArgumentException ex)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, ex);
			}
			catch (UriFormatException ex)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, ex);
			}
		}

		/// <summary>Converts a text encoding into an encoding.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>A text encoding instance as an encoding.</returns>
		public static Encoding AttributeEncodingValue(this XElement sourceElement, XName attributeName, Encoding defaultValue)
		{
			// The default Encoding is returned only when the attribute is absent.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertEncoding);
		}

		/// <summary>Converts a text encoding into an encoding.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <returns>A text encoding instance as an encoding.</returns>
		public static Encoding AttributeEncodingValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertEncoding);
		}

		private static Encoding ConvertEncoding(string elementValue, XElement sourceElement, XName attributeName)
		{
			try
			{
				// Looks the encoding up by name, so text such as "utf-8" resolves; an unknown name
				// raises ArgumentException, which is rewrapped.
				return Encoding.GetEncoding(elementValue);
			}
			catch (ArgumentException ex)
			{
				throw XElementExtensions.InvalidFormatExceptionFactory(sourceElement, attributeName, ex);
			}
		}

		/// <summary>Gets time span value from an attribute.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>A TimeSpan instance as specified by the attribute.</returns>
		public static TimeSpan AttributeTimeSpanValue(this XElement sourceElement, XName attributeName, TimeSpan defaultValue)
		{
			// Accepts either duration syntax through ConvertTimeSpan; the default applies only
			// when the attribute is absent.
			return sourceElement.AttributeValueGeneric(attributeName, defaultValue, XElementExtensions.ConvertTimeSpan);
		}

		/// <summary>Gets time span value from an attribute.</summary>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="attributeName">The target attribute.</param>
		/// <returns>A TimeSpan instance as specified by the attribute.</returns>
		public static TimeSpan AttributeTimeSpanValue(this XElement sourceElement, XName attributeName)
		{
			return sourceElement.AttributeValueGeneric(attributeName, XElementExtensions.ConvertTimeSpan);
		}

		/// <summary>
		/// The required-attribute path: after the null checks, AttributeValue throws the
		/// missing-attribute ArgumentException, and otherwise the converter turns the raw text into
		/// T or throws its own rewrapped ArgumentException.
		/// </summary>
		private static T AttributeValueGeneric<T>(this XElement sourceElement, XName attributeName, Func<string, XElement, XName, T> converter)
		{
			// verify params
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}

			if (attributeName == null)
			{
				throw new ArgumentNullException("attributeName");
			}

			if (converter == null)
			{
				throw new ArgumentNullException("converter");
			}

			// An empty attribute value is still handed to the converter, so most numeric
			// converters reject it as a format error.
			var stringValue = sourceElement.AttributeValue(attributeName);
			var genericValue = converter.Invoke(stringValue, sourceElement, attributeName);

			return genericValue;
		}

		/// <summary>
		/// The optional-attribute path: the converter runs only when the attribute is present, and
		/// the default is returned unconverted otherwise.
		/// </summary>
		private static T AttributeValueGeneric<T>(this XElement sourceElement, XName attributeName, T defaultValue, Func<string, XElement, XName, T> converter)
		{
			// verify params
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}

			if (attributeName == null)
			{
				throw new ArgumentNullException("attributeName");
			}

			if (converter == null)
			{
				throw new ArgumentNullException("converter");
			}

			// grab and convert the value
			T genericValue;
			// Presence is checked first, so the AttributeValue call inside the branch cannot hit
			// its missing-attribute exception.
			if (sourceElement.AttributeExists(attributeName))
			{
				var stringValue = sourceElement.AttributeValue(attributeName);
				genericValue = converter.Invoke(stringValue, sourceElement, attributeName);
			}
			else
			{
				genericValue = defaultValue;
			}

			return genericValue;
		}

		/// <summary>Retrieves the value of a specific child element, will return the default value if the child element isn't found.</summary>
		/// <param name="sourceElement">The element to check for the child.</param>
		/// <param name="childElementName">The name of the child element to find.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>The value of the specified child element or <c>defaultValue</c> if there is no element specified.</returns>
		public static string StringElementValue(this XElement sourceElement, XName childElementName, string defaultValue)
		{
			// Uses an identity conversion. The child's Value concatenates all text inside it,
			// including text in nested elements, so "<a>x<b>y</b></a>" gives "xy".
			return sourceElement.ChildElementValue(childElementName, defaultValue, (x, childElement, childName) => x);
		}

		/// <summary>Retrieves the value of a specific child element, will return null if the child element isn't found.</summary>
		/// <param name="sourceElement">The element to check for the child.</param>
		/// <param name="childElementName">The name of the child element to find.</param>
		/// <returns>The value of the specified child element defaults to null if there is no element.</returns>
		public static string StringElementValue(this XElement sourceElement, XName childElementName)
		{
			// Passes null as the default, so a missing child returns null while an empty child
			// returns "".
			return sourceElement.StringElementValue(childElementName, null);
		}

		/// <summary>Retrieves the nullable integer value of a specific child element, returns the default value if the child element isn't found.</summary>
		/// <param name="sourceElement">The element to check for the child.</param>
		/// <param name="childElementName">The name of the child element to find.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>The value of the specified child element or <c>defaultValue</c> if there is no element.</returns>
		public static int? IntegerElementValue(this XElement sourceElement, XName childElementName, int? defaultValue)
		{
			// An empty child such as "<n/>" yields "" and throws a rewrapped format error; it does
			// not yield null or the default.
			return sourceElement.ChildElementValue(childElementName, defaultValue, XElementExtensions.ConvertIntegerNullable);
		}

		/// <summary>Retrieves the integer value of a specific child element, returns null if the child element isn't found.</summary>
		/// <param name="sourceElement">The element to check for the child.</param>
		/// <param name="childElementName">The name of the child element to find.</param>
		/// <returns>The value of the specified child element defaults to null if there is no element.</returns>
		public static int? IntegerElementValue(this XElement sourceElement, XName childElementName)
		{
			// default(int?) is null, so null means the child is absent, not that it is empty.
			return sourceElement.IntegerElementValue(childElementName, default(int?));
		}

		/// <summary>Retrieves the value of a specific child element, applies the specified conversion, will return the default value if the child element isn't found.</summary>
		/// <param name="sourceElement">The element to check for the child.</param>
		/// <param name="childElementName">The name of the child element to find.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <param name="conversion">The conversion.</param>
		/// <typeparam name="T">The generic type involved in the conversion.</typeparam>
		public static T ChildElementValue<T>(this XElement sourceElement, XName childElementName, T defaultValue, Func<string, XElement, XName, T> conversion)
		{
			// check params
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}

			if (childElementName == null)
			{
				throw new ArgumentNullException("childElementName");
			}

			// Starts from the default, which is kept only when no matching child exists.
			var elementValue = defaultValue;

			// find specified child element
			var childElement = sourceElement.Element(childElementName);
			if (childElement != null)
			{
				// The conversion receives the child element rather than sourceElement, so a
				// failure message shows the child's XML.
				elementValue = conversion.Invoke(childElement.Value, childElement, childElementName);
			}

			return elementValue;
		}

		/// <summary>Gets credentials from the specified attributes.</summary>
		/// <param name="workerInformation">The worker information.</param>
		/// <param name="domainAttributeName">Name of the domain attribute.</param>
		/// <param name="userAttributeName">Name of the user attribute.</param>
		/// <param name="passwordAttributeName">Name of the password attribute.</param>
		/// <returns>A set of credentials for the specified worker.</returns>
		public static ICredentials GetCredentials(this XElement workerInformation, XName domainAttributeName, XName userAttributeName, XName passwordAttributeName)
		{
			if (workerInformation == null)
			{
				throw new ArgumentNullException("workerInformation");
			}

			if (domainAttributeName == null)
			{
				throw new ArgumentNullException("domainAttributeName");
			}

			if (userAttributeName == null)
			{
				throw new ArgumentNullException("userAttributeName");
			}

			if (passwordAttributeName == null)
			{
				throw new ArgumentNullException("passwordAttributeName");
			}

			// The domain is optional; when it is absent it stays empty, which selects the
			// two-argument constructor below.
			var domainName = string.Empty;
			if (workerInformation.AttributeExists(domainAttributeName))
			{
				domainName = workerInformation.AttributeValue(domainAttributeName);
			}

			// The user name is mandatory, and absence gives its own message rather than the
			// generic missing-attribute one.
			if (workerInformation.AttributeExists(userAttributeName) == false)
			{
				throw new ArgumentException(string.Format("[{0}] attribute is missing.", userAttributeName));
			}

			var userName = workerInformation.AttributeValue(userAttributeName);
			// Presence alone is not enough; a user attribute with empty text is also rejected.
			if (string.IsNullOrEmpty(userName))
			{
				throw new ArgumentException(string.Format("[{0}] attribute is empty.", userAttributeName));
			}

			// The password is optional and defaults to an empty string. It is read as plain
			// attribute text, not through GetAttributeSecureString.
			var password = string.Empty;
			if (workerInformation.AttributeExists(passwordAttributeName))
			{
				password = workerInformation.AttributeValue(passwordAttributeName);
			}

			ICredentials credentials;
			// An empty domain selects the constructor without a domain; for example, user "u" with
			// no domain or password gives NetworkCredential("u", "").
			if (string.IsNullOrEmpty(domainName))
			{
				credentials = new NetworkCredential(userName, password);
			}
			else
			{
				credentials = new NetworkCredential(userName, password, domainName);
			}

			return credentials;
		}
	}
}
