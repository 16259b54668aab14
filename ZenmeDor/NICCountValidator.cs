/*
 * Caps the number of network adapters the machine reports. HardwareInformation counts only
 * IP-enabled adapters that have a MAC address. The counting, the error and the XML handling all
 * come from DeviceCountValidatorBase<T>.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
    /// <summary>
    ///   Specific <see cref = "ILicenseValidator{T}" /> that validates that the
    ///   number of network adapters does not exceed the specified count.
    /// </summary>
    /// <typeparam name = "T"></typeparam>
    public class NICCountValidator<T> : DeviceCountValidatorBase<T>
        where T : ElmerioLicenseBase<T>
    {


        private const string _CPUDeviceTypeName = "NIC";
        public const string LicenseTypeName = "NICcount";

        /// <summary>
        /// Negative limits are rejected by the base constructor. The parameterless constructor
        /// starts at 0 until ReadXml runs.
        /// </summary>
        public NICCountValidator(int deviceCountLimit)
            : base(deviceCountLimit)
        {
        }

        public NICCountValidator()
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
            // Example: with a limit of 1 and two qualifying adapters, the base throws "NIC count
            // of 2 is more than the limit of 1".
            return hardwareInformation.Nics;
        }
    }
}
