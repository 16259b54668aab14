using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The engine also receives refresh-license notifications through INotificationSink, besides
    /// exposing the summary.
    /// </summary>
    public interface ILicensingEngine : IEngine, IEngineState, IEngineStatus, IElmerioEnginePlugIn, INotificationSink<IRefreshLicenseNotification>
    {
        #region Properties

        /// <summary>
        /// Returns a license summary.
        /// </summary>
        EventBrokerLicenseSummary LicenseSummary { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Submits a new license file.
        /// </summary>
        /// <param name="licenseFileStream">The stream of the xml file.</param>
        void SubmitNewLicense(byte[] licenseFileStream);

        #endregion

    }
}
