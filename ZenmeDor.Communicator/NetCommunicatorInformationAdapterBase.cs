/*
 * Turns network communicator information into an XElement: the credentials base adapter builds the
 * root element named in the constructor, then this class appends the peer URI, at most one
 * certificate, the validation settings, and the preauthentication and timeout values.
 */
using ZenmeDor;
using System.Linq;
using System.Xml.Linq;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Represents a mechanism for adapting values into the configuration for network communicators.
    /// </summary>
    /// <typeparam name="TNetCommunicatorInformation">The type of the network communicator information to be adapted into the configuration.</typeparam>
    public class NetCommunicatorInformationAdapterBase<TNetCommunicatorInformation> : CredentialsCommunicatorInformationAdapter, ICommunicatorInformationAdapter<TNetCommunicatorInformation>, IValueAdapter<XElement, TNetCommunicatorInformation> where TNetCommunicatorInformation : INetCommunicatorInformation
    {
        protected NetCommunicatorInformationAdapterBase(XName rootElementName) : base(rootElementName) { }

        public virtual XElement Transform(TNetCommunicatorInformation sourceValue)
        {
            XElement transformedValue = base.Transform(sourceValue);

            transformedValue.Add(new XAttribute(NetCommunicatorConstants.UriAttributeName, sourceValue.Uri.ToString()));

            // Only the first certificate is written, as its ToString text; an empty array leaves
            // the certificate attribute out.
            if (sourceValue.Certificates.Any())
            {
                transformedValue.Add(new XAttribute(NetCommunicatorConstants.CertificateAttributeName, sourceValue.Certificates.Select(certificate => certificate.ToString()).First()));
            }

            // The certificate validation object writes its own settings into the same element.
            sourceValue.CertificateValidation.MergeConfiguration(transformedValue);

            // XAttribute writes booleans as "true" or "false".
            transformedValue.Add(new XAttribute(NetCommunicatorConstants.PreauthenticateAttributeName, sourceValue.Preauthenticate));
            transformedValue.Add(new XAttribute(NetCommunicatorConstants.UseDefaultTimeoutAttributeName, sourceValue.UseDefaultTimeout));
            // Timeout is written even when the default timeout is in use; XAttribute formats a
            // TimeSpan as an XML duration, so 30 seconds becomes "PT30S".
            transformedValue.Add(new XAttribute(NetCommunicatorConstants.TimeoutAttributeName, sourceValue.Timeout));

            return transformedValue;
        }
    }
}
