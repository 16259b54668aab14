/*
 * Validator that accepts every license and has no settings. It writes no XML content, and on
 * reading it only steps past its own wrapper element.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
    /// <summary>
    ///   Specific <see cref = "ILicenseValidator{T}" /> that applies no restrictions.
    /// </summary>
    /// <typeparam name = "TLicense"></typeparam>
    public class NoRestrictionLicenseValidator<TLicense> : ILicenseValidator<TLicense>, IXmlSerializable
        where TLicense : ElmerioLicenseBase<TLicense>
    {


        private const string _Description = "No restrictions";
        public const string LicenseTypeName = "NoRestriction";

        #region Implementation of ILicenseValidator<TLicense>

        public string TypeName
        {
            get { return LicenseTypeName; }
        }

        /// <summary>
        /// Nothing is checked, so this validator never throws.
        /// </summary>
        public void ValidateLicense(TLicense license, Type type, object instance)
        {
        }

        public string Description
        {
            get { return _Description; }
        }

        #endregion

        #region Implementation of IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // WriteXml writes nothing, so the wrapper comes out as an empty element.
            // ReadStartElement consumes an empty element whole, which is why there is no matching
            // ReadEndElement.
            reader.ReadStartElement();
            // Skips whitespace so the caller's next read starts at the following element or end
            // tag.
            reader.MoveToContent();
        }

        public void WriteXml(XmlWriter writer)
        {
            //Currently does not write any content.
        }

        #endregion
    }
}
