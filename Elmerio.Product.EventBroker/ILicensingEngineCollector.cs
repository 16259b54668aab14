using System.ServiceModel;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// WCF service contract that clients use to read the summary and send a license file to the
    /// engine.
    /// </summary>
    [ServiceContract]
    public interface ILicensingEngineCollector
    {
        #region Methods

        /// <summary>
        /// Gets the license summary.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        EventBrokerLicenseSummary GetLicenseSummary();

        /// <summary>
        /// Submits the new license.
        /// </summary>
        /// <param name="licenseFileStream">The license file stream.</param>
        [OperationContract]
        void SubmitNewLicense(byte[] licenseFileStream);

        #endregion
    }
}
