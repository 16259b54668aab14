/*
 * Limits how many devices of one kind the running machine may report. DeviceListValidatorBase
 * declares the hook that supplies device IDs from a HardwareInformation snapshot.
 * DeviceCountValidatorBase<T> takes a new snapshot on every ValidateLicense call, compares the
 * hook's list length with the limit, and throws ElmerioLicenseException when the list is longer.
 * CPUCountValidator<T> feeds in the processor IDs. The limit round-trips through XML as a
 * deviceCount element inside the caller's wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
    [Serializable]
    public abstract class DeviceListValidatorBase
    {


        /// <summary>
        /// Subclasses choose which identifier list from the snapshot is counted or searched.
        /// </summary>
        protected abstract IList<string> RetrieveDeviceList(HardwareInformation hardwareInformation);

    }


    /// <summary>
    ///   Specific <see cref = "ILicenseValidator{T}" /> that validates that the
    ///   number of devices of a given type does not exceed the specified count.
    /// </summary>
    /// <typeparam name = "T"></typeparam>
    public abstract class DeviceCountValidatorBase<T> : DeviceListValidatorBase, ILicenseValidator<T>, IXmlSerializable
        where T : ElmerioLicenseBase<T>
    {


        private const string _DescriptionFormat = "Maximum {0} device count of {1}";
        private const string _DeviceCountLimitErrorMessage = "{0} count of {1} is more than the limit of {2}";
        private const string _DeviceCountSerializationName = "deviceCount";
        private int _DeviceCountLimit;

        protected DeviceCountValidatorBase(int deviceCountLimit)
        {
            // Negative limits are rejected. A limit of zero is allowed and fails on any machine
            // that reports at least one device of this kind.
            if (deviceCountLimit < 0)
            {
                throw new ArgumentOutOfRangeException("deviceCountLimit");
            }
            _DeviceCountLimit = deviceCountLimit;
        }

        /// <summary>
        /// Leaves the limit at 0 until ReadXml sets it.
        /// </summary>
        protected DeviceCountValidatorBase()
        {
        }

        protected abstract string DeviceType { get; }
        
        public int DeviceCountLimit
        {
            get { return _DeviceCountLimit; }
        }

        public abstract string TypeName { get; }

        public void ValidateLicense(T license, Type type, object instance)
        {
            // The snapshot is taken on every call, so the count reflects the hardware at
            // validation time. The license argument itself is not consulted.
            var hardwareInformation = new HardwareInformation();
            IList<string> macAddresses = RetrieveDeviceList(hardwareInformation);
            // The check is a strict comparison. With a limit of 2, two IDs pass; three IDs throw
            // "CPU count of 3 is more than the limit of 2".
            if (DeviceCountLimit < macAddresses.Count)
            {
                throw new ElmerioLicenseException(type, instance,
                    string.Format(_DeviceCountLimitErrorMessage,
                    DeviceType, macAddresses.Count, DeviceCountLimit));
            }
        }

        public string Description
        {
            get { return string.Format(_DescriptionFormat, DeviceType, DeviceCountLimit); }
        }

        #region Implementation of IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Consumes the wrapper element written by the enclosing serializer, then reads the
            // integer inside deviceCount.
            reader.ReadStartElement();
            reader.ReadStartElement(_DeviceCountSerializationName);
            _DeviceCountLimit = reader.ReadContentAsInt();
            reader.ReadEndElement();
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes only the inner element. The enclosing serializer provides the wrapper that
            // ReadXml consumes.
            writer.WriteStartElement(_DeviceCountSerializationName);
            writer.WriteValue(_DeviceCountLimit);
            writer.WriteEndElement();
        }

        #endregion
    }


    /// <summary>
    ///   Specific <see cref = "ILicenseValidator{T}" /> that validates that the
    ///   number of CPU IDs does not exceed the specified count.
    /// </summary>
    /// <typeparam name = "T"></typeparam>
    public class CPUCountValidator<T> : DeviceCountValidatorBase<T>
        where T : ElmerioLicenseBase<T>
    {


        private const string _CPUDeviceTypeName = "CPU";
        public const string LicenseTypeName = "CPUCount";

        public CPUCountValidator(int deviceCountLimit)
            : base(deviceCountLimit)
        {
        }

        public CPUCountValidator()
        {
        }


        protected override string DeviceType
        {
            get { return _CPUDeviceTypeName; }
        }

        #region Implementation of ILicenseValidator<T>

        public override string TypeName
        {
            get { return LicenseTypeName; }
        }

        #endregion

        protected override IList<string> RetrieveDeviceList(HardwareInformation hardwareInformation)
        {
            if (hardwareInformation == null)
            {
                throw new ArgumentNullException("hardwareInformation");
            }
            // The string array is returned as IList<string>, which arrays implement, so the base
            // class can use Count on it.
            return hardwareInformation.CpuIds;
        }
    }
}
