using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// An instance of <see cref="ElmerioLicenseProviderBase{EventBrokerLicense}"/> which instantiates a license
    /// for the Event Broker SE application.
    /// </summary>
    public class EventBrokerLicenseProvider : ElmerioLicenseProviderBase<EventBrokerLicense>
    {
        /// <summary>
        /// These names must match the embedded resource names exactly, including the namespace
        /// prefix and the spaces.
        /// </summary>
        private const string LicenseFileStreamName = "Elmerio.Product.EventBroker.Event Broker Default License.lic";
        private const string LicenseMissingException = "Unable to load licensing scheme details.";
        private const string LicenseName = "{5B66000D-1D90-4c5a-A611-7D4DB99631A6}";
        private const string LicenseProviderDetailsResourceName = "Elmerio.Product.EventBroker.Event Broker.upb";
        private const string LicenseUrl = "http://unifysolutions.net/EventBroker/1";

        private readonly LicensePublicDetails _PublicDetails;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventBrokerLicenseProvider" /> class.
        /// </summary>
        public EventBrokerLicenseProvider()
        {
            // Any failure while loading the public details is raised as a ElmerioLicenseException.
            // An existing ElmerioLicenseException is rethrown unchanged so it is not wrapped a
            // second time.
            try
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                using (Stream stream = executingAssembly.GetManifestResourceStream(LicenseProviderDetailsResourceName))
                {
                    // GetManifestResourceStream returns null when no resource has that name.
                    if (stream == null)
                    {
                        throw new ElmerioLicenseException(typeof(EventBrokerLicenseProvider), this, LicenseMissingException);
                    }

                    this._PublicDetails = LicensePublicDetails.ReadLicenseDetails(stream);
                }
            }
            catch (ElmerioLicenseException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ElmerioLicenseException(typeof(EventBrokerLicenseProvider), this, exception.ToString());
            }
        }

        /// <summary>
        /// Gets the <see cref="RSAParameters" /> required in order to use the license provider's encryption and decryption algorithms.
        /// </summary>
        /// <value>The <see cref="RSAParameters" /> required in order to use the license provider's encryption and decryption algorithms.</value>
        protected override RSAParameters LicensePublicKey
        {
            // The signing key and the decryption key both come from the single details resource
            // loaded in the constructor.
            get { return this._PublicDetails.RSASigningParameters; }
        }

        /// <summary>
        /// Gets a <see cref="RSAParameters" /> used to decrypt license information.
        /// </summary>
        /// <value>A <see cref="RSAParameters" /> used to decrypt license information.</value>
        protected override RSAParameters LicenseDecryptionKey
        {
            get { return this._PublicDetails.RSADecryptionParameters; }
        }

        /// <summary>
        /// Gets the name of the license file without the extension used to import and export the license to and from.
        /// </summary>
        /// <value>The name of the license file without the extension.</value>
        protected override string LicenseFileName
        {
            get { return LicenseName; }
        }

        /// <summary>
        /// Gets a unique uniform resource locator (URL) string identifying this licensing scheme.
        /// </summary>
        /// <value>The license scheme associated with the license provider.</value>
        protected override string ProviderLicenseUrl
        {
            get { return LicenseUrl; }
        }

        /// <summary>
        /// Gets the embedded license stream as a stream of bytes.
        /// </summary>
        ///
        /// <returns>
        /// The embedded license stream; <see langword="null" /> if no license exists.
        /// </returns>
        protected override Stream GetEmbeddedLicenseStream()
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            // This returns null when the assembly embeds no default licence.
            return executingAssembly.GetManifestResourceStream(LicenseFileStreamName);
        }
    }
}
