using System;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// A thread-safe collector for licensing engine instances.
    /// </summary>
    public class LicensingEngineCollector : ILicensingEngineCollector
    {
        private readonly ILicensingEngine _LicensingEngine;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicensingEngineCollector" /> class.
        /// </summary>
        /// <param name="licensingEngine">The licensing engine.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="licensingEngine"/> is <see langword="null"/>.
        /// </exception>
        public LicensingEngineCollector(ILicensingEngine licensingEngine)
        {
            if (licensingEngine == null)
            {
                throw new ArgumentNullException("licensingEngine");
            }

            _LicensingEngine = licensingEngine;
        }

        /// <summary>
        /// Gets a value containing a read-only license summary for the application.
        /// </summary>
        /// <value>The license summary.</value>
        public EventBrokerLicenseSummary GetLicenseSummary()
        {
            // This is null until the engine has completed its first refresh.
            return _LicensingEngine.LicenseSummary;
        }

        /// <summary>
        /// Submits a new license to the license provider.
        /// </summary>
        /// <param name="licenseFileStream">A byte stream representing the new license file.</param>
        public void SubmitNewLicense(byte[] licenseFileStream)
        {
            // Exceptions from the engine propagate to the caller.
            _LicensingEngine.SubmitNewLicense(licenseFileStream);
        }
    }
}
