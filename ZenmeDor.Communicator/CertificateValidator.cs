using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Applies the certificate validation configured for a peer to every TLS/SSL connection made to it
    /// through <see cref="ServicePointManager"/>.
    /// </summary>
    public static class CertificateValidator
    {
        private static readonly ConcurrentDictionary<string, ICertificateValidationVariable> Validations = new ConcurrentDictionary<string, ICertificateValidationVariable>(StringComparer.OrdinalIgnoreCase);
        private static readonly object AttachLock = new object();
        private static bool _Attached;

        /// <summary>
        /// Attaches the validation to the peer's scheme, host and port; a later attach for the same peer replaces it.
        /// </summary>
        /// <param name="peerUri">The URI of the peer.</param>
        /// <param name="certificateValidation">The validation to perform.</param>
        public static void AttachValidator(Uri peerUri, ICertificateValidationVariable certificateValidation)
        {
            if (peerUri == null)
            {
                throw new ArgumentNullException("peerUri");
            }

            if (certificateValidation == null)
            {
                throw new ArgumentNullException("certificateValidation");
            }

            Validations[GetPeerKey(peerUri)] = certificateValidation;

            lock (AttachLock)
            {
                if (!_Attached)
                {
                    ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
                    _Attached = true;
                }
            }
        }

        /// <summary>
        /// Decides whether a peer's certificate is accepted: peers with no attached validation, or a level
        /// of <see cref="CertificateVerificationLevel.None"/>, keep the system's verdict.
        /// </summary>
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            ICertificateValidationVariable validation;
            WebRequest request = sender as WebRequest;

            if (request != null
                && Validations.TryGetValue(GetPeerKey(request.RequestUri), out validation)
                && validation.VerificationLevel == CertificateVerificationLevel.IgnoreErrors)
            {
                return true;
            }

            return sslPolicyErrors == SslPolicyErrors.None;
        }

        private static string GetPeerKey(Uri peerUri)
        {
            return peerUri.GetLeftPart(UriPartial.Authority);
        }
    }
}
