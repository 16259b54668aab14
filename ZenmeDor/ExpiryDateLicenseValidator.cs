/*
 * Rejects a license once the current UTC time reaches a fixed expiry moment. The moment is stored
 * in XML as an expiryDate element inside the caller's wrapper.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
    public class ExpiryDateLicenseValidator<TLicense> : ILicenseValidator<TLicense>, IXmlSerializable
        where TLicense : ElmerioLicenseBase<TLicense>
    {


        /// <summary>
        /// The "d" format prints the short date pattern of the current culture, so the time of day
        /// does not appear.
        /// </summary>
        private const string _DescriptionFormat = "License expires on {0:d}";
        private const string _ExpiryDateSerializationName = "expiryDate";
        private const string _LicenseExpiredMessage = "License expired on {0:d}";
        public const string LicenseTypeName = "expiry";
        private DateTime _ExpiryDate;

        public ExpiryDateLicenseValidator(DateTime expiryDate)
        {
            _ExpiryDate = expiryDate;
        }

        /// <summary>
        /// Leaves the expiry at DateTime.MinValue, which fails every validation until ReadXml sets
        /// a real value.
        /// </summary>
        public ExpiryDateLicenseValidator()
        {
        }

        public DateTime ExpiryDate
        {
            get { return _ExpiryDate; }
        }
        #region Implementation of ILicenseValidator<TLicense>

        public string TypeName
        {
            get { return LicenseTypeName; }
        }

        public void ValidateLicense(TLicense license, Type type, object instance)
        {
            DateTime currentTime = DateTime.UtcNow;
            // DateTime comparison looks only at ticks and ignores Kind, so the stored value is
            // treated as UTC. Reaching the moment exactly counts as expired: an expiry at 00:00
            // with the current time at 00:00 throws.
            if (currentTime >= _ExpiryDate)
            {
                throw new ElmerioLicenseException(type, instance,
                    string.Format(_LicenseExpiredMessage, _ExpiryDate));
            }
        }

        public string Description
        {
            get { return string.Format(_DescriptionFormat, _ExpiryDate); }
        }

        #endregion

        #region Implementation of IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement();
            reader.ReadStartElement(_ExpiryDateSerializationName);
            // The element text must parse as an XML date-time.
            _ExpiryDate = reader.ReadContentAsDateTime();
            reader.ReadEndElement();
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(_ExpiryDateSerializationName);
            writer.WriteValue(_ExpiryDate);
            writer.WriteEndElement();
        }

        #endregion
    }
}
