/*
 * Requires the volume serial number of the system drive, as read by HardwareInformation, to equal
 * an expected string. A new snapshot is taken on each validation. The expected value round-trips
 * through XML as a PrimaryHDID element, and the same text serves as the TypeName.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
    public class PrimaryHDIDRequiredValidator<T> : ILicenseValidator<T>, IXmlSerializable
        where T : ElmerioLicenseBase<T>
    {


        private const string _DescriptionTemplate = "Primary HD ID of {0}";
        private const string _ExpectedPrimaryHardDriveIncorrect = "Expected Primary Hard Drive ID of {0} but was {1}";
        private const string _PrimaryHDIDSerializationName = "PrimaryHDID";
        public const string LicenseTypeName = _PrimaryHDIDSerializationName;
        private string _ExpectedPrimaryHardDriveID;

        /// <summary>
        /// Null is rejected here. The parameterless constructor leaves the expected value null
        /// until ReadXml sets it.
        /// </summary>
        public PrimaryHDIDRequiredValidator(string expectedPrimaryHardDriveID)
        {
            if (expectedPrimaryHardDriveID == null)
            {
                throw new ArgumentNullException("expectedPrimaryHardDriveID");
            }
            _ExpectedPrimaryHardDriveID = expectedPrimaryHardDriveID;
        }

        public PrimaryHDIDRequiredValidator()
        {
        }


        public string ExpectedPrimaryHardDriveID
        {
            get { return _ExpectedPrimaryHardDriveID; }
        }

        #region ILicenseValidator<T> Members

        public string TypeName
        {
            get { return LicenseTypeName; }
        }

        public void ValidateLicense(T license, Type type, object instance)
        {
            var hardwareInformation = new HardwareInformation();
            // String inequality is exact and case-sensitive. When the drive reports no serial
            // number, the reported value is null and differs from any non-null expected value.
            if (hardwareInformation.PrimaryHardDriveId != ExpectedPrimaryHardDriveID)
            {
                // string.Format prints a null argument as an empty string, so a missing serial
                // number shows up blank in the message.
                throw new ElmerioLicenseException(type, instance
                , string.Format(_ExpectedPrimaryHardDriveIncorrect, ExpectedPrimaryHardDriveID,
                hardwareInformation.PrimaryHardDriveId));
            }
        }

        /// <summary>
        /// Example: an expected value X gives "Primary HD ID of X".
        /// </summary>
        public string Description
        {
            get { return string.Format(_DescriptionTemplate, _ExpectedPrimaryHardDriveID); }
        }

        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Consumes the caller's wrapper element, then the PrimaryHDID element and its text.
            reader.ReadStartElement();
            reader.ReadStartElement(_PrimaryHDIDSerializationName);
            _ExpectedPrimaryHardDriveID = reader.ReadContentAsString();
            reader.ReadEndElement();
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes only the inner element. The enclosing serializer supplies the wrapper that
            // ReadXml consumes.
            writer.WriteStartElement(_PrimaryHDIDSerializationName);
            writer.WriteValue(_ExpectedPrimaryHardDriveID);
            writer.WriteEndElement();
        }

        #endregion
    }
}
