using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Represents a network consumer.
    /// </summary>
    public abstract class NetConsumerBase : INetConsumer
    {
        /// <summary>
        /// Returns the underlying X509CertificateCollection object.
        /// </summary>
        /// <returns>The underlying X509CertificateCollection object.</returns>
        protected abstract X509CertificateCollection GetCertificateCollection();

        /// <summary>
        /// Gets and sets the certificates used in the authentication of the credentials by the peer.
        /// </summary>
        public X509Certificate[] Certificates
        {
            // Returns a new array on each call, so changing its elements does not touch the
            // underlying collection.
            get
            {
                X509CertificateCollection certificates = this.GetCertificateCollection();
                X509Certificate[] results = new X509Certificate[certificates.Count];

                certificates.CopyTo(results, 0);

                return results;
            }

            set
            {
                X509CertificateCollection certificates = this.GetCertificateCollection();

                // Clearing before AddRange makes assignment a replacement. Assigning an empty
                // array leaves no client certificates.
                certificates.Clear();
                certificates.AddRange(value);
            }
        }

        /// <summary>
        /// Gets and sets whether to perform preauthentication of credentials on an HTTP request.
        /// </summary>
        public abstract bool Preauthenticate { get; set; }

        /// <summary>
        /// Gets and sets the timeout for requests.
        /// </summary>
        public abstract TimeSpan Timeout { get; set; }

        /// <summary>
        /// Gets and sets the consumer's underlying proxy.
        /// </summary>
        public abstract IWebProxy Proxy { get; set; }

        /// <summary>
        /// Interprets a milliseconds value as a TimeSpan. For example, 100000 becomes 1 minute 40
        /// seconds.
        /// </summary>
        protected virtual TimeSpan ConvertTimeoutFromMilliseconds(int timeoutMilliseconds)
        {
            return new TimeSpan(0, 0, 0, 0, timeoutMilliseconds);
        }

        protected virtual int ConvertTimeoutToMilliseconds(TimeSpan timeout)
        {
            // The result is rounded to the nearest millisecond. Convert.ToInt32 throws
            // OverflowException when the total exceeds Int32.MaxValue, which is about 24.8 days.
            // For example, 1.5 s gives 1500.
            return Convert.ToInt32(timeout.TotalMilliseconds);
        }
    }
}
