namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Xml.Linq;

    /// <summary>
    /// Where and as whom a WCF communicator connects.
    /// </summary>
    public interface IWcfCommunicatorInformation
    {
        /// <summary>Gets the endpoint address.</summary>
        Uri EndpointAddress { get; }

        /// <summary>Gets the name of an endpoint configuration in the application configuration, or null for the default binding.</summary>
        string EndpointConfigurationName { get; }

        /// <summary>Gets the domain of the endpoint user.</summary>
        string EndpointDomain { get; }

        /// <summary>Gets the endpoint user, or null to connect with the process credentials.</summary>
        string EndpointUsername { get; }

        /// <summary>Gets the password of the endpoint user.</summary>
        string EndpointPassword { get; }

        /// <summary>Gets the impersonation level the service may use.</summary>
        TokenImpersonationLevel EndpointTokenImpersonationLevel { get; }
    }

    /// <summary>
    /// The names of the WCF communicator attributes.
    /// </summary>
    public struct WcfCommunicatorConstants
    {
        /// <summary>The endpoint address attribute.</summary>
        public static readonly XName EndpointAddressAttributeName = "endpointAddress";

        /// <summary>The endpoint configuration name attribute.</summary>
        public static readonly XName EndpointConfigurationNameAttributeName = "endpointConfigurationName";

        /// <summary>The endpoint domain attribute.</summary>
        public static readonly XName EndpointDomainAttributeName = "endpointDomain";

        /// <summary>The endpoint user attribute.</summary>
        public static readonly XName EndpointUsernameAttributeName = "endpointUsername";

        /// <summary>The endpoint password attribute.</summary>
        public static readonly XName EndpointPasswordAttributeName = "endpointPassword";

        /// <summary>The impersonation level attribute.</summary>
        public static readonly XName EndpointTokenImpersonationLevelAttributeName = "endpointTokenImpersonationLevel";
    }

    /// <summary>
    /// Where and as whom a WCF communicator connects.
    /// </summary>
    public class WcfCommunicatorInformation : IWcfCommunicatorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="WcfCommunicatorInformation"/> class.</summary>
        public WcfCommunicatorInformation(Uri endpointAddress, string endpointConfigurationName, string endpointDomain, string endpointUsername, string endpointPassword, TokenImpersonationLevel endpointTokenImpersonationLevel)
        {
            if (endpointAddress == null) throw new ArgumentNullException("endpointAddress");

            EndpointAddress = endpointAddress;
            EndpointConfigurationName = endpointConfigurationName;
            EndpointDomain = endpointDomain;
            EndpointUsername = endpointUsername;
            EndpointPassword = endpointPassword;
            EndpointTokenImpersonationLevel = endpointTokenImpersonationLevel;
        }

        /// <inheritdoc />
        public Uri EndpointAddress { get; private set; }

        /// <inheritdoc />
        public string EndpointConfigurationName { get; private set; }

        /// <inheritdoc />
        public string EndpointDomain { get; private set; }

        /// <inheritdoc />
        public string EndpointUsername { get; private set; }

        /// <inheritdoc />
        public string EndpointPassword { get; private set; }

        /// <inheritdoc />
        public TokenImpersonationLevel EndpointTokenImpersonationLevel { get; private set; }
    }

    /// <summary>
    /// Reads WCF communicator information from the attributes of a configuration element.
    /// </summary>
    public class WcfCommunicatorInformationFactory : IPlugInFactory<IWcfCommunicatorInformation, XElement>
    {
        /// <summary>Reads the information; the endpoint address is required.</summary>
        /// <exception cref="ArgumentNullException"><paramref name="factoryInformation"/> is null.</exception>
        /// <exception cref="ArgumentException">The element has no endpoint address.</exception>
        public IWcfCommunicatorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

            var address = factoryInformation.AttributeValue(WcfCommunicatorConstants.EndpointAddressAttributeName, null);
            if (string.IsNullOrEmpty(address))
            {
                throw new ArgumentException(string.Format("The <{0}> element has no {1} attribute.", factoryInformation.Name, WcfCommunicatorConstants.EndpointAddressAttributeName), "factoryInformation");
            }

            return new WcfCommunicatorInformation(
                new Uri(address),
                factoryInformation.AttributeValue(WcfCommunicatorConstants.EndpointConfigurationNameAttributeName, null),
                factoryInformation.AttributeValue(WcfCommunicatorConstants.EndpointDomainAttributeName, null),
                factoryInformation.AttributeValue(WcfCommunicatorConstants.EndpointUsernameAttributeName, null),
                factoryInformation.AttributeValue(WcfCommunicatorConstants.EndpointPasswordAttributeName, null),
                factoryInformation.ParseAttributeValueAsEnum(WcfCommunicatorConstants.EndpointTokenImpersonationLevelAttributeName, TokenImpersonationLevel.Identification));
        }
    }

    /// <summary>
    /// Writes WCF communicator information as the attributes of a communicator element.
    /// </summary>
    public class WcfCommunicatorInformationAdapter : IValueAdapter<XElement, IWcfCommunicatorInformation>
    {
        private static readonly XName RootElementName = "communicator";

        /// <summary>The element for the information; attributes without a value are left out.</summary>
        public XElement Transform(IWcfCommunicatorInformation sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            var element = new XElement(RootElementName, new XAttribute(WcfCommunicatorConstants.EndpointAddressAttributeName, sourceValue.EndpointAddress.OriginalString));
            AddAttribute(element, WcfCommunicatorConstants.EndpointConfigurationNameAttributeName, sourceValue.EndpointConfigurationName);
            AddAttribute(element, WcfCommunicatorConstants.EndpointDomainAttributeName, sourceValue.EndpointDomain);
            AddAttribute(element, WcfCommunicatorConstants.EndpointUsernameAttributeName, sourceValue.EndpointUsername);
            AddAttribute(element, WcfCommunicatorConstants.EndpointPasswordAttributeName, sourceValue.EndpointPassword);
            element.Add(new XAttribute(WcfCommunicatorConstants.EndpointTokenImpersonationLevelAttributeName, sourceValue.EndpointTokenImpersonationLevel));
            return element;
        }

        private static void AddAttribute(XElement element, XName name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                element.Add(new XAttribute(name, value));
            }
        }
    }

    /// <summary>
    /// A WCF client of one service contract: owns the channel factory and closes it when disposed.
    /// </summary>
    /// <typeparam name="TService">The service contract.</typeparam>
    public interface IWcfCommunicator<TService> : IDisposable
    {
        /// <summary>Gets the channel factory of the endpoint.</summary>
        ChannelFactory<TService> ChannelFactory { get; }
    }

    /// <summary>
    /// A WCF client of one service contract.
    /// </summary>
    /// <typeparam name="TService">The service contract.</typeparam>
    public class WcfCommunicator<TService> : IWcfCommunicator<TService>
    {
        /// <summary>Initializes a new instance of the <see cref="WcfCommunicator{TService}"/> class.</summary>
        public WcfCommunicator(ChannelFactory<TService> channelFactory)
        {
            if (channelFactory == null) throw new ArgumentNullException("channelFactory");
            ChannelFactory = channelFactory;
        }

        /// <inheritdoc />
        public ChannelFactory<TService> ChannelFactory { get; private set; }

        /// <summary>Closes the channel factory, aborting it when it has faulted.</summary>
        public void Dispose()
        {
            if (ChannelFactory.State == CommunicationState.Faulted)
            {
                ChannelFactory.Abort();
            }
            else
            {
                try
                {
                    ChannelFactory.Close();
                }
                catch (CommunicationException)
                {
                    ChannelFactory.Abort();
                }
                catch (TimeoutException)
                {
                    ChannelFactory.Abort();
                }
            }
        }
    }

    /// <summary>
    /// Makes WCF communicators of one service contract from communicator information.
    /// </summary>
    /// <typeparam name="TService">The service contract.</typeparam>
    public class WcfCommunicatorFactory<TService>
    {
        /// <summary>
        /// A communicator for the endpoint: the named endpoint configuration when one is given,
        /// otherwise a basic HTTP binding (transport security for https); the endpoint user's Windows
        /// credentials when a user is given.
        /// </summary>
        public IWcfCommunicator<TService> CreateCommunicator(IWcfCommunicatorInformation communicatorInformation)
        {
            if (communicatorInformation == null) throw new ArgumentNullException("communicatorInformation");

            var address = new EndpointAddress(communicatorInformation.EndpointAddress);
            ChannelFactory<TService> channelFactory;
            if (!string.IsNullOrEmpty(communicatorInformation.EndpointConfigurationName))
            {
                channelFactory = new ChannelFactory<TService>(communicatorInformation.EndpointConfigurationName, address);
            }
            else
            {
                var binding = string.Equals(communicatorInformation.EndpointAddress.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase)
                    ? new BasicHttpBinding(BasicHttpSecurityMode.Transport)
                    : new BasicHttpBinding(BasicHttpSecurityMode.None);
                binding.MaxReceivedMessageSize = int.MaxValue;
                channelFactory = new ChannelFactory<TService>(binding, address);
            }

            if (!string.IsNullOrEmpty(communicatorInformation.EndpointUsername))
            {
                channelFactory.Credentials.Windows.ClientCredential = new NetworkCredential(communicatorInformation.EndpointUsername, communicatorInformation.EndpointPassword, communicatorInformation.EndpointDomain);
            }

            channelFactory.Credentials.Windows.AllowedImpersonationLevel = communicatorInformation.EndpointTokenImpersonationLevel;

            // Each operation carries its serializer behaviour, as the .NET Framework description
            // gives it, so callers can tune it before a channel is made.
            foreach (var operation in channelFactory.Endpoint.Contract.Operations)
            {
                if (operation.Behaviors.Find<DataContractSerializerOperationBehavior>() == null)
                {
                    operation.Behaviors.Add(new DataContractSerializerOperationBehavior(operation));
                }
            }

            return new WcfCommunicator<TService>(channelFactory);
        }
    }
}
