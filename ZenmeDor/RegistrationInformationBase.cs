/*
 * Holds the three registration contact fields and serializes them as CompanyName, ContactName and
 * ContactEmailAddress elements, in that order, followed by any elements a subclass adds through
 * the secondary-element hooks. The public constructor demands non-null, non-empty values, while
 * the parameterless one leaves the fields null until ReadXml fills them. ReadXml expects the
 * wrapper element that XmlSerializer writes around WriteXml's output, and both methods must keep
 * the same element order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
    /// <summary>
    /// Captures the details of the software registration.
    /// </summary>
    public abstract class RegistrationInformationBase : IXmlSerializable
    {
        private const string _CompanyNameElementName = "CompanyName";
        private const string _ContactEmailAddressElementName = "ContactEmailAddress";
        private const string _ContactNameElementName = "ContactName";
        private string _CompanyName;
        private string _ContactEmailAddress;
        private string _ContactName;

//*******************************************************************
		/// <summary>
		/// Initialises a new instance of the <see cref="RegistrationInformationBase"/> class.
		/// </summary>
		protected RegistrationInformationBase(string companyName, string contactName, string contactEmailAddress)
		{
		    // Null is checked for all three arguments before emptiness, so a null value raises
		    // ArgumentNullException and an empty one raises ArgumentOutOfRangeException.
		    if (companyName == null)
		        throw new ArgumentNullException("companyName");
		    if (contactName == null)
		        throw new ArgumentNullException("contactName");
		    if (contactEmailAddress == null)
		        throw new ArgumentNullException("contactEmailAddress");
		    if (companyName == string.Empty) 
				throw new ArgumentOutOfRangeException("companyName");
		    if (contactName == string.Empty)
		        throw new ArgumentOutOfRangeException("contactName");
		    if (contactEmailAddress == string.Empty)
		        throw new ArgumentOutOfRangeException("contactEmailAddress");

		    _CompanyName = companyName;
		    _ContactEmailAddress = contactEmailAddress;
		    _ContactName = contactName;
		}

        /// <summary>
        /// Used for deserialisation.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used for XML deserialization.")]
	    protected RegistrationInformationBase()
	    {
	    }

//*******************************************************************
		/// <summary>
		/// Gets the name of the company.
		/// </summary>
		/// <value>The name of the company.</value>
		public string CompanyName
		{
			get
			{
				return _CompanyName;
			}
		}

//*******************************************************************
		/// <summary>
		/// Gets the name of the contact person.
		/// </summary>
		/// <value>The name of the contact person.</value>
		public string ContactName
		{
			get
			{
				return _ContactName;
			}
		}

//*******************************************************************
		/// <summary>
		/// Gets the contact email address.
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
        /// Gets the <see cref="XmlSchema"/> that describes the registration information - always returns null.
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
            // Consumes the serializer's wrapper element, then reads the three fields in the fixed
            // order that WriteXml uses; a named ReadStartElement throws if the order differs.
            reader.ReadStartElement();
            reader.ReadStartElement(_CompanyNameElementName);
		    _CompanyName = reader.ReadString();
            reader.ReadEndElement();
            reader.ReadStartElement(_ContactNameElementName);
            _ContactName = reader.ReadString();
            reader.ReadEndElement();
            reader.ReadStartElement(_ContactEmailAddressElementName);
            _ContactEmailAddress = reader.ReadString();
            reader.ReadEndElement();
		    // Subclass elements come after the email address and before the wrapper's end tag,
		    // mirroring WriteSecondaryElements.
		    ReadSecondaryElements(reader);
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
            // Writes only the inner elements; the enclosing element comes from XmlSerializer.
            writer.WriteStartElement(_CompanyNameElementName);
            writer.WriteString(_CompanyName);
            writer.WriteEndElement();
            writer.WriteStartElement(_ContactNameElementName);
            writer.WriteString(_ContactName);
            writer.WriteEndElement();
            writer.WriteStartElement(_ContactEmailAddressElementName);
            writer.WriteString(_ContactEmailAddress);
            writer.WriteEndElement();
		    // Runs last, so subclass elements appear in the position where ReadSecondaryElements
		    // reads them.
		    WriteSecondaryElements(writer);
		}

        /// <summary>
        /// Write any additional elements.
        /// </summary>
        /// <param name="writer">The writer.</param>
		protected virtual void WriteSecondaryElements(XmlWriter writer)
		{
		}

        /// <summary>
        /// Reads any additional elements.
        /// </summary>
        /// <param name="reader">The reader.</param>
		protected virtual void ReadSecondaryElements(XmlReader reader)
		{
		}
    }
}
