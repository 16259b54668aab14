/*
 * Requires one specific device ID to appear among the IDs the running machine reports for a device
 * kind. ValidateLicense takes a new HardwareInformation snapshot on each call, gets the list from
 * the subclass's RetrieveDeviceList, and throws ElmerioLicenseException when the ID is missing.
 * CPUIDRequiredValidator<T> searches the processor IDs. The required ID round-trips through XML as
 * a requiredDevice element inside the caller's wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
    /// <summary>
    ///   Specific <see cref = "ILicenseValidator{T}" /> that validates that a device
    ///   of a given type with the specified ID is present.
    /// </summary>
    /// <typeparam name = "T"></typeparam>
    public abstract class DeviceIDRequiredFromListValidatorBase<T> : DeviceListValidatorBase, ILicenseValidator<T>, IXmlSerializable
        where T : ElmerioLicenseBase<T>
    {


        private const string _DescriptionTemplate = "{0} device of ID {1} is required.";
        private const string _DeviceNotPresentErrorMessage = "Required {0} ID of {1} is not present.";
        private const string _DeviceRequiredSerializationName = "requiredDevice";
        private string _RequiredDeviceID;

        /// <summary>
        /// Null is rejected here. The parameterless constructor leaves the ID null until ReadXml
        /// fills it in.
        /// </summary>
        protected DeviceIDRequiredFromListValidatorBase(string requiredDeviceID)
        {
            if (requiredDeviceID == null)
            {
                throw new ArgumentNullException("requiredDeviceID");
            }
            _RequiredDeviceID = requiredDeviceID;
        }

        protected DeviceIDRequiredFromListValidatorBase()
        {
        }

        public string RequiredDeviceID
        {
            get { return _RequiredDeviceID; }
        }

         protected abstract string DeviceType { get; }

        #region Implementation of ILicenseValidator<T>

        public abstract string TypeName { get; }

        public void ValidateLicense(T license, Type type, object instance)
        {
            // The license argument is not used. Only the hardware present at the moment of the
            // call matters.
            var hardwareInformation = new HardwareInformation();
            IList<string> deviceIDs = RetrieveDeviceList(hardwareInformation);
            // Contains uses default string equality, which is exact and case-sensitive. A required
            // "ABC123" does not match a reported "abc123", and that validation throws.
            if (deviceIDs.Contains(RequiredDeviceID) == false)
            {
                throw new ElmerioLicenseException(type, instance
                , string.Format(_DeviceNotPresentErrorMessage, DeviceType, RequiredDeviceID));
            }
        }

        public string Description
        {
            // For a CPU requirement of ID X, this produces "CPU device of ID X is required."
            get { return string.Format(_DescriptionTemplate, DeviceType, RequiredDeviceID); }
        }

        #endregion

        #region Implementation of IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Consumes the caller's wrapper element, then the requiredDevice element and its text.
            reader.ReadStartElement();
            reader.ReadStartElement(_DeviceRequiredSerializationName);
            _RequiredDeviceID = reader.ReadContentAsString();
            reader.ReadEndElement();
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes only the inner element. The wrapper comes from the enclosing serializer,
            // matching what ReadXml consumes.
            writer.WriteStartElement(_DeviceRequiredSerializationName);
            writer.WriteValue(_RequiredDeviceID);
            writer.WriteEndElement();
        }

        #endregion
    }


    /// <summary>
    ///   Specific <see cref = "ILicenseValidator{T}" /> that validates that a
    ///   CPU with the specified ID is present.
    /// </summary>
    /// <typeparam name = "T"></typeparam>
    public class CPUIDRequiredValidator<T> : DeviceIDRequiredFromListValidatorBase<T>
        where T : ElmerioLicenseBase<T>
    {


        public const string LicenseTypeName = "requiredCPU";

        public CPUIDRequiredValidator(string requiredDeviceID)
            : base(requiredDeviceID)
        {
        }

        public CPUIDRequiredValidator()
        {
        }

        protected override string DeviceType
        {
            get { return "CPU"; }
        }

        #region Implementation of ILicenseValidator<T>

        public override string TypeName
        {
            get { return LicenseTypeName; }
        }

        #endregion


        protected override IList<string> RetrieveDeviceList(HardwareInformation hardwareInformation)
        {
            // The base class passes a snapshot it has just created, so this argument is non-null
            // on that path.
            return hardwareInformation.CpuIds;
        }
    }
}
