using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
    /// <summary>
    ///   Specific <see cref = "ILicenseValidator{T}" /> that validates that a
    ///   network adapter with the specified MAC address is present.
    /// </summary>
    /// <typeparam name = "T"></typeparam>
    public class NICIDRequiredValidator<T> : DeviceIDRequiredFromListValidatorBase<T>
        where T : ElmerioLicenseBase<T>
    {


        public const string LicenseTypeName = "requiredNIC";

        public NICIDRequiredValidator(string requiredDeviceID)
            : base(requiredDeviceID)
        {
        }

        public NICIDRequiredValidator()
        {
        }

        protected override string DeviceType
        {
            get { return "NIC"; }
        }

        #region Implementation of ILicenseValidator<T>

        public override string TypeName
        {
            get { return LicenseTypeName; }
        }

        #endregion

        /// <summary>
        /// IDs are MAC address strings in the form the management query returns them. The required
        /// ID must use the same format.
        /// </summary>
        protected override IList<string> RetrieveDeviceList(HardwareInformation hardwareInformation)
        {
            return hardwareInformation.Nics;
        }
    }
}
