using System;
using System.Net;
using System.Xml.Linq;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Adapts the credentials of communicator information into a configuration element that
    /// <see cref="CredentialsCommunicatorInformationFactoryBase{TCommunicatorInformation}"/> reads back.
    /// </summary>
    public class CredentialsCommunicatorInformationAdapter : ICommunicatorInformationAdapter<ICredentialsCommunicatorInformation>
    {
        private readonly XName _RootElementName;

        /// <summary>
        /// Initializes the adapter.
        /// </summary>
        /// <param name="rootElementName">The name of the element to create.</param>
        protected CredentialsCommunicatorInformationAdapter(XName rootElementName)
        {
            if (rootElementName == null)
            {
                throw new ArgumentNullException("rootElementName");
            }

            _RootElementName = rootElementName;
        }

        /// <summary>
        /// Creates the configuration element holding the credentials options and, for
        /// <c>PerAllocatedUser</c>, the allocated user's network credential.
        /// </summary>
        /// <param name="sourceValue">The communicator information.</param>
        /// <returns>The configuration element.</returns>
        public XElement Transform(ICredentialsCommunicatorInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            XElement transformedValue = new XElement(_RootElementName, new XAttribute(CredentialsCommunicatorConstants.CredentialsOptionsAttributeName, sourceValue.CredentialsOptions));

            NetworkCredential credential = sourceValue.CustomCredentials as NetworkCredential;
            if (sourceValue.CredentialsOptions == CredentialsOptions.PerAllocatedUser && credential != null)
            {
                if (!string.IsNullOrEmpty(credential.Domain))
                {
                    transformedValue.Add(new XAttribute(CredentialsCommunicatorConstants.DomainAttributeName, credential.Domain));
                }

                transformedValue.Add(new XAttribute(CredentialsCommunicatorConstants.UserNameAttributeName, credential.UserName));
                transformedValue.Add(new XAttribute(CredentialsCommunicatorConstants.PasswordAttributeName, credential.Password));
            }

            return transformedValue;
        }
    }
}
