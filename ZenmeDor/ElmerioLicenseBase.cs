/*
 * Holds the fields of an issued license (key size, symmetric key and IV, issuer contact details,
 * issue time and a validator) and round-trips them through XML for XmlSerializer in a fixed
 * element order. ReadXml and WriteXml must stay in step: each field is its own element in the same
 * sequence, then the validator block, then whatever a subclass adds through the extended-attribute
 * hooks. On reading, the validator is rebuilt from a type-name attribute through
 * CreateValidatorFromTypeName. FirstActivationTime stores the time of its first read in
 * machine-wide, assembly-scoped isolated storage, in a file named by the subclass, and returns
 * that stored time on every later read.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Policy;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
	/// <summary>
	/// Use this as the base class of your license type.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public abstract class ElmerioLicenseBase<T> : License, IXmlSerializable
		where T : ElmerioLicenseBase<T>
	{
		/// <summary>
		/// Element names for the serialized fields; ReadXml and WriteXml both use them, so renaming
		/// one changes the format and makes licenses already written unreadable.
		/// </summary>
		private const string _CompanyNameSerialization = "CompanyName";
		private const string _ContactEmailAddressSerialization = "ContactEmailAddress";
		private const string _ContactNameSerialization = "ContactName";
		private const string _KeySizeSerializationName = "KeySize";
		/// <summary>
		/// Passed as the first identity in GetAssemblyStore; the provider base class passes the
		/// same literal when it opens its own store.
		/// </summary>
		private const string _LicensingUri = "http://licensing.example/licensing";
		private const string _ProductEncryptIVSerializationName = "IV";
		private const string _ProductEncryptKeySerializationName = "Key";
		private const string _TimeOfIssueSerialization = "TimeOfIssue";
	    /// <summary>
	    /// Name of the element that wraps the validator's XML; the ValidatorType attribute on it
	    /// carries the validator's TypeName so ReadXml can choose the class to instantiate.
	    /// </summary>
	    public const string LicenseValidatorSerialization = "LicenseValidator";
	    public const string ValidatorTypeAttributeName = "ValidatorType";
		private string _CompanyName;
		private string _ContactEmailAddress;
		private string _ContactName;
		private int _KeySize;
		/// <summary>
		/// Set to a non-null object by the parameterised constructor; after the parameterless
		/// constructor it stays null until ReadXml assigns it.
		/// </summary>
		private ILicenseValidator<T> _LicenseValidator;
		/// <summary>
		/// The properties below return these array references directly, so callers and this
		/// instance share the same arrays.
		/// </summary>
		private byte[] _ProductEncryptIV;
		private byte[] _ProductEncryptKey;
		private DateTime _TimeOfIssue;

//*******************************************************************
		/// <summary>
		/// Initialises a new instance of the <see cref="ElmerioLicenseBase{T}" /> class.
		/// </summary>
		/// <param name="licenseValidator">The license validator.</param>
		/// <param name="keySize">Size of the key.</param>
		/// <param name="productEncryptKey">The product encrypt key.</param>
		/// <param name="productEncryptIV">The product encrypt IV.</param>
		/// <param name="companyName">Name of the company.</param>
		/// <param name="contactName">Name of the contact.</param>
		/// <param name="contactEmailAddress">The contact email address.</param>
		/// <param name="timeOfIssue">The time of issue.</param>
		protected ElmerioLicenseBase(ILicenseValidator<T> licenseValidator, int keySize, byte[] productEncryptKey, byte[] productEncryptIV, 
			string companyName, string contactName, string contactEmailAddress, 
			DateTime timeOfIssue)
		{
			// Only the key and IV are required here; the contact strings and the validator are not
			// rejected when null.
			if (productEncryptKey == null)
				throw new ArgumentNullException("productEncryptKey");
			if (productEncryptIV == null)
				throw new ArgumentNullException("productEncryptIV");
			// Key size must be a positive whole number of bytes: 256 passes because 256 % 8 == 0,
			// while 0, -8 or 12 throw.
			if (keySize <= 0 || keySize % 8 != 0)
				throw new ArgumentOutOfRangeException("keySize");

			_ProductEncryptIV = productEncryptIV;
			_TimeOfIssue = timeOfIssue;
			_ContactEmailAddress = contactEmailAddress;
			_ContactName = contactName;
			_CompanyName = companyName;
			_ProductEncryptKey = productEncryptKey;
			_KeySize = keySize;
			// A missing validator is replaced with one that places no restriction, so instances
			// built here always have a validator for WriteXml and Description to use.
			if (licenseValidator == null)
				_LicenseValidator = new NoRestrictionLicenseValidator<T>();
			else
				_LicenseValidator = licenseValidator;
		}

        /// <summary>
        /// Used for deserialization.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used for XML deserialization.")]
        protected ElmerioLicenseBase()
        {
        }

//*******************************************************************
		/// <summary>
		/// Gets a license key that is associated with this license.
		/// </summary>
		/// <value>The license key.</value>
		public override string LicenseKey
		{
			get
			{
				// No key string is held by this license; the getter always returns string.Empty.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets an initialization vector that can be used to encrypt the license.
		/// </summary>
		/// <value>The initialization vector.</value>
		public byte[] ProductEncryptIV
		{
			get
			{
				return _ProductEncryptIV;
			}
		}

		/// <summary>
		/// Gets the size of key that is used when encrypting the license.
		/// </summary>
		/// <value>The size of key.</value>
		public int KeySize
		{
			get
			{
				return _KeySize;
			}
		}

		/// <summary>
		/// Gets a product encryption key that can be used to encrypt this license.
		/// </summary>
		/// <value>The product encrypt key.</value>
		public byte[] ProductEncryptKey
		{
			get
			{
				return _ProductEncryptKey;
			}
		}

		/// <summary>
		/// Gets a license validator that will determine if the license is valid or not.
		/// </summary>
		/// <value>The license validator.</value>
		public ILicenseValidator<T> LicenseValidator
		{
			get
			{
				return _LicenseValidator;
			}
		}

		/// <summary>
		/// Gets the name of the company that generated this license.
		/// </summary>
		/// <value>The name of the company.</value>
		public string CompanyName
		{
			get
			{
				return _CompanyName;
			}
		}

		/// <summary>
		/// Gets the contact name for the license creator.
		/// </summary>
		/// <value>The name of the contact.</value>
		public string ContactName
		{
			get
			{
				return _ContactName;
			}
		}

		/// <summary>
		/// Gets the contact email address for the license creator.
		/// </summary>
		/// <value>The contact email address.</value>
		public string ContactEmailAddress
		{
			get
			{
				return _ContactEmailAddress;
			}
		}

		/// <summary>
		/// Gets the time of issue for this license.
		/// </summary>
		/// <value>The time of issue.</value>
		public DateTime TimeOfIssue
		{
			get
			{
				return _TimeOfIssue;
			}
		}

		/// <summary>
		/// Gets the time that was saved the first time this license was used.
		/// </summary>
		/// <value>The first activation time.</value>
		public DateTime FirstActivationTime
		{
			get
            {
                // Taken before the existence check so that, on first access, the same instant is
                // both stored and returned.
                var activationTime = DateTime.UtcNow;
				// The first access creates the file and writes the current UTC ticks; every later
				// access, including in later runs on the same machine, reads that value back, so
				// the result stays fixed.
				if (!ActivationStreamExists)
				{
                    using (var stream = WriteAssemblyActivationStream)
                    {
                        using (var writer = new BinaryWriter(stream))
                        {
                            // Stored as a raw 64-bit tick count, which the read branch below turns
                            // back into a DateTime.
                            writer.Write(activationTime.Ticks);
                            stream.Close();
                        }
                    }
				}
				else
				{
				    using (var stream = AssemblyActivationStream)
				    {
                        using (var reader = new BinaryReader(stream))
                        {
                            var valueTime = reader.ReadInt64();
                            // Kind is set to Utc because the ticks came from DateTime.UtcNow.
                            activationTime = new DateTime(valueTime, DateTimeKind.Utc);
                        }
				    }
				}
				return activationTime;
			}
		}

		/// <summary>
		/// Gets a textual description of this license.
		/// </summary>
		/// <value>The description.</value>
		public string Description
		{
			get
			{
				// Fallback for an instance whose validator is still null, such as one made by the
				// parameterless constructor before ReadXml has run.
				var description = "No conditions";
				if (_LicenseValidator != null)
					description = _LicenseValidator.Description;
				return description;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [activation stream exists].
		/// </summary>
		/// <value>
		/// <c>true</c> if the activation stream exists; otherwise, <c>false</c>.
		/// </value>
		private bool ActivationStreamExists
		{
		    get
		    {
		        // Passing the exact file name as the search pattern turns GetFileNames into an
		        // existence test: one entry if the file is present, none otherwise.
		        var assemblyStore = GetAssemblyStore();
		        return assemblyStore.GetFileNames(ActivationStreamName).Length > 0;
		    }
		}

		/// <summary>
		/// Gets the write assembly activation stream.
		/// </summary>
		/// <returns></returns>
		private Stream WriteAssemblyActivationStream
		{
			get
			{
                // FileMode.Create truncates any existing file, which is why FirstActivationTime
                // uses this stream only when ActivationStreamExists is false.
                return GetActivationStream(FileMode.Create);
			}
		}

		/// <summary>
		/// Gets the read assembly activation stream.
		/// </summary>
		/// <returns></returns>
		private Stream AssemblyActivationStream
		{
			get
            {
                // FileMode.Open throws if the file is missing, hence the existence check in
                // FirstActivationTime before this stream is requested.
                return GetActivationStream(FileMode.Open);
			}
		}

        /// <summary>
        /// Gets the URL that this license has been issued for.
        /// </summary>
        /// <value>The license URL.</value>
        protected abstract string LicenseUrl
        {
            // Supplies the second identity passed to GetStore in GetAssemblyStore, alongside the
            // licensing literal.
            get;
        }

        /// <summary>
        /// Gets the name of the license activation stream.
        /// </summary>
        /// <value>The name of the activation stream.</value>
        protected abstract string ActivationStreamName
        {
            // File name inside the isolated store that holds the first-activation ticks.
            get;
        }

        /// <summary>
        /// Gets the <see cref="XmlSchema"/> that describes the license - always returns null.
        /// </summary>
        /// <returns></returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        //*******************************************************************
		/// <summary>
		/// Converts an XML stream to the content of this instance.
		/// </summary>
		/// <remarks>
		/// This method is to be used by an XmlSerializer to reload a persisted instance of the serialisable class.
		/// </remarks>
		/// <param name="reader">XML Reader from which stream to deserialize this class.</param>
        [SuppressMessage("Microsoft.Security", "CA1800:DoNotCastUnnecessarily", Justification = "Behaviour is as described in the MSDN documentation for this method.")]
		public void ReadXml(XmlReader reader)
		{
            // Consumes the wrapper element that XmlSerializer writes around WriteXml's output;
            // WriteXml itself never writes that wrapper.
            reader.ReadStartElement();
			// Fields are read in exactly the order WriteXml writes them, and a named
			// ReadStartElement throws if the next element has a different name, so reordering
			// either side breaks every stored license.
			_KeySize = ReadValueInt32(reader, _KeySizeSerializationName);
			_ProductEncryptKey = ReadByteArray(reader, _ProductEncryptKeySerializationName);
			_ProductEncryptIV = ReadByteArray(reader, _ProductEncryptIVSerializationName);
            _CompanyName = ReadStringValue(reader, _CompanyNameSerialization);
            _ContactName = ReadStringValue(reader, _ContactNameSerialization);
            _ContactEmailAddress = ReadStringValue(reader, _ContactEmailAddressSerialization);
			_TimeOfIssue = ReadDateValue(reader, _TimeOfIssueSerialization);

			// The attribute must be taken while the reader still sits on the LicenseValidator
			// start tag, before ReadStartElement moves past it.
			var validatorType = reader.GetAttribute(ValidatorTypeAttributeName);
			reader.ReadStartElement(LicenseValidatorSerialization);
			// A type name not listed in CreateValidatorFromTypeName yields null, and the call on
			// the next line then throws.
			_LicenseValidator = CreateValidatorFromTypeName(validatorType);
            // WriteXml nests a second LicenseValidator element inside the first, so the reader is
            // on that inner element when the validator's ReadXml is called.
            _LicenseValidator.ReadXml(reader);
			reader.ReadEndElement();
			// Subclass data follows the validator block and precedes the wrapper's end tag, the
			// same position WriteExtendedAttributes uses.
			ReadExtendedAttributes(reader);
            reader.ReadEndElement();
		}

//*******************************************************************
		/// <summary>
		/// Converts the content of this instance to an XML stream.
		/// </summary>
		/// <remarks>
		/// This method is to be used by an XmlSerializer to serialise a class to XML.
		/// </remarks>
		/// <param name="writer">XML Writer to serialize this class to.</param>
	    public void WriteXml(XmlWriter writer)
		{
			// Despite its name, WriteAttributeInt32 writes a child element, which is the form
			// ReadValueInt32 expects.
			WriteAttributeInt32(writer, _KeySizeSerializationName, _KeySize);
			WriteByteArray(writer, _ProductEncryptKeySerializationName, _ProductEncryptKey);
			WriteByteArray(writer, _ProductEncryptIVSerializationName, _ProductEncryptIV);
            WriteStringValue(writer, _CompanyNameSerialization, _CompanyName);
            WriteStringValue(writer, _ContactNameSerialization, _ContactName);
            WriteStringValue(writer, _ContactEmailAddressSerialization, _ContactEmailAddress);
			WriteDateValue(writer, _TimeOfIssueSerialization, _TimeOfIssue);
			// The outer element carries the ValidatorType attribute, and the inner element of the
			// same name encloses the validator's own XML; the two WriteEndElement calls close them
			// in reverse order.
			writer.WriteStartElement(LicenseValidatorSerialization);
            writer.WriteAttributeString(ValidatorTypeAttributeName, _LicenseValidator.TypeName);
			writer.WriteStartElement(LicenseValidatorSerialization);
		    _LicenseValidator.WriteXml(writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
			// Written after the validator block so that ReadExtendedAttributes finds subclass data
			// in the same place.
			WriteExtendedAttributes(writer);
		}

		/// <summary>
		/// Gets the assembly store.
		/// </summary>
		/// <returns></returns>
		private IsolatedStorageFile GetAssemblyStore()
		{
            // Machine plus Assembly scope makes the store shared by all users of the machine; the
            // licensing literal and LicenseUrl are passed as the domain and assembly identity
            // arguments.
            return IsolatedStorageFile.GetStore(
                IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly,
				new Url(_LicensingUri), new Url(LicenseUrl));
		}

        /// <summary>
        /// Gets a stream where the license activation date can be found.
        /// </summary>
        /// <returns></returns>
        private Stream GetActivationStream(FileMode mode)
        {
            var assemblyStore = GetAssemblyStore();
            // The caller owns the returned stream and must dispose it; the store object is not
            // kept.
            var stream = new IsolatedStorageFileStream(ActivationStreamName, mode, assemblyStore);
            return stream;
        }

		/// <summary>
		/// Reads any additional elements from the license.
		/// </summary>
		/// <param name="reader"></param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "False alert.")]
		protected virtual void ReadExtendedAttributes(XmlReader reader)
		{
		}

//*******************************************************************
		/// <summary>
		/// Reads a date/time from the specified <see cref="XmlReader"/> using the specified element
		/// name.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="elementName">Name of the element.</param>
		/// <returns></returns>
		protected static DateTime ReadDateValue(XmlReader reader, string elementName)
		{
			// Null and empty element names are rejected before the reader is touched; every read
			// and write helper below applies the same three checks.
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (elementName == null)
				throw new ArgumentNullException("elementName");
			if (elementName == string.Empty)
				throw new ArgumentOutOfRangeException("elementName");

			reader.ReadStartElement(elementName);
			// ReadContentAsDateTime parses the xsd:dateTime text that
			// XmlWriter.WriteValue(DateTime) produces in WriteDateValue.
			DateTime dateValue = reader.ReadContentAsDateTime();
			reader.ReadEndElement();
			return dateValue;
		}

//*******************************************************************
		/// <summary>
		/// Reads an array of bytes from the specified <see cref="XmlReader"/> using the given element
		/// name.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="elementName">Name of the element.</param>
		/// <returns></returns>
		protected static byte[] ReadByteArray(XmlReader reader, string elementName)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (elementName == null)
				throw new ArgumentNullException("elementName");
			if (elementName == string.Empty)
				throw new ArgumentOutOfRangeException("elementName");

            // Byte arrays travel as Base64 text inside a plain element; for example, the bytes 1,
            // 2, 3 are stored as AQID and decode back to the same three bytes.
            var encodedByteArray = ReadStringValue(reader, elementName);
            // Text that is not valid Base64 throws FormatException, which propagates out of
            // ReadXml.
            return Convert.FromBase64String(encodedByteArray);
		}

//*******************************************************************
		/// <summary>
		/// Reads a string from the specified <see cref="XmlReader"/> using the given element
		/// name.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="elementName">Name of the element.</param>
		/// <returns></returns>
		protected static string ReadStringValue(XmlReader reader, string elementName)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (elementName == null)
				throw new ArgumentNullException("elementName");
			if (elementName == string.Empty)
				throw new ArgumentOutOfRangeException("elementName");

			// Reads the element's text and moves past its end tag; the empty namespace URI means
			// only an unqualified element with this name matches.
			var stringValue = reader.ReadElementContentAsString(elementName, string.Empty);
			return stringValue;
		}

//*******************************************************************
		/// <summary>
		/// Reads an <c>int</c> value from the specified <see cref="XmlReader"/> using the given element
		/// name.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="elementName">Name of the element.</param>
		/// <returns></returns>
		protected static int ReadValueInt32(XmlReader reader, string elementName)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (elementName == null)
				throw new ArgumentNullException("elementName");
			if (elementName == string.Empty)
				throw new ArgumentOutOfRangeException("elementName");

			reader.ReadStartElement(elementName);
			// Parses the text between the tags; for example, <KeySize>256</KeySize> yields 256.
			var intValue = reader.ReadContentAsInt();
			reader.ReadEndElement();
			return intValue;
		}

//*******************************************************************
		/// <summary>
		/// Writes any extended attributes of the license.
		/// </summary>
		/// <remarks>
		/// This should be overriden by descendant classes that require additional information to be
		/// serialized.
		/// </remarks>
		/// <param name="writer"></param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "False alert.")]
		protected virtual void WriteExtendedAttributes(XmlWriter writer)
		{
		}

//*******************************************************************
		/// <summary>
		/// Writes a date/time attribute to the specified <see cref="XmlWriter"/> using the given element
		/// name.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="elementName"></param>
		/// <param name="value"></param>
		protected void WriteDateValue(XmlWriter writer, string elementName, DateTime value)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (elementName == null)
				throw new ArgumentNullException("elementName");
			if (elementName == string.Empty)
				throw new ArgumentOutOfRangeException("elementName");

			// WriteValue formats the DateTime in a form that ReadDateValue can parse back.
			writer.WriteStartElement(elementName);
			writer.WriteValue(value);
			writer.WriteEndElement();
		}

        /// <summary>
        /// Nothing to release: the activation streams are opened and disposed inside each property
        /// access.
        /// </summary>
        public override void Dispose()
        {
        }

//*******************************************************************
		/// <summary>
		/// Writes an array of type <c>byte</c> to the specified <see cref="XmlWriter"/> using the given
		/// element name.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="elementName"></param>
		/// <param name="value"></param>
		protected void WriteByteArray(XmlWriter writer, string elementName, byte[] value)
		{
			// Base64-encodes the array and hands it to WriteStringValue, which performs the
			// argument checks; a null array throws in Convert.ToBase64String before those checks
			// run.
			WriteStringValue(writer, elementName, Convert.ToBase64String(value));
		}

//*******************************************************************
		/// <summary>
		/// Writes a string to the specified <see cref="XmlWriter"/> using the given element
		/// name.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="elementName"></param>
		/// <param name="value"></param>
		protected void WriteStringValue(XmlWriter writer, string elementName, string value)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (elementName == null)
				throw new ArgumentNullException("elementName");
			if (elementName == string.Empty)
				throw new ArgumentOutOfRangeException("elementName");

			writer.WriteStartElement(elementName);
			// The writer escapes the text, so names containing characters such as < or &
			// round-trip through ReadStringValue unchanged.
			writer.WriteValue(value);
			writer.WriteEndElement();
		}

//*******************************************************************
		/// <summary>
		/// Writes an <c>int</c> attribute to the specified <see cref="XmlWriter"/> using the given element
		/// name.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="elementName"></param>
		/// <param name="value"></param>
		protected void WriteAttributeInt32(XmlWriter writer, string elementName, int value)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (elementName == null)
				throw new ArgumentNullException("elementName");
			if (elementName == string.Empty)
				throw new ArgumentOutOfRangeException("elementName");

			// Same element layout as WriteStringValue; only the value type differs.
			writer.WriteStartElement(elementName);
			writer.WriteValue(value);
			writer.WriteEndElement();
        }

		/// <summary>
		/// Writes an <c>bool</c> attribute to the specified <see cref="XmlWriter"/> using the given element
		/// name.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="elementName"></param>
		/// <param name="value"></param>
		protected void WriteBooleanValue(XmlWriter writer, string elementName, bool value)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (elementName == null)
				throw new ArgumentNullException("elementName");
			if (elementName == string.Empty)
				throw new ArgumentOutOfRangeException("elementName");

			writer.WriteStartElement(elementName);
			// Writes the XML boolean text, so true becomes <Name>true</Name>.
			writer.WriteValue(value);
			writer.WriteEndElement();
		}

        /// <summary>
        /// Using the <paramref name="validatorType"/>, creates an instance of the validator.
        /// </summary>
        /// <param name="validatorType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It is only switching on a string.")]
        public static ILicenseValidator<T> CreateValidatorFromTypeName(string validatorType)
        {
            // Stays null when no branch matches, including for a null name; the == comparison is
            // ordinal and case-sensitive, so "Expiry" does not match "expiry".
            ILicenseValidator<T> licenseValidator = null;

            // Please maintain this list in alphabetical order.
            if (validatorType == "and")
                licenseValidator = new BooleanAndLicenseValidator<T>();
            else if (validatorType == "CPUCount")
                licenseValidator = new CPUCountValidator<T>();
            else if (validatorType == "requiredCPU")
                licenseValidator = new CPUIDRequiredValidator<T>();
            else if (validatorType == "expiry")
                licenseValidator = new ExpiryDateLicenseValidator<T>();
            else if (validatorType == "NICcount")
                licenseValidator = new NICCountValidator<T>();
            else if (validatorType == "requiredNIC")
                licenseValidator = new NICIDRequiredValidator<T>();
            else if (validatorType == "NoRestriction")
                licenseValidator = new NoRestrictionLicenseValidator<T>();
            else if (validatorType == "Preregistration")
                licenseValidator = new PreregisterLicenseValidator<T>();
            else if (validatorType == "PrimaryHDID")
                licenseValidator = new PrimaryHDIDRequiredValidator<T>();
            // Each validator's TypeName must equal one of the literals above, or output from
            // WriteXml cannot be read back.
            return licenseValidator;
        }
    }
}
