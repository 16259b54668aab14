namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;

    /// <summary>
    /// How a web service communicator reaches the service through a proxy.
    /// </summary>
    public enum ProxyOptions
    {
        /// <summary>No proxy.</summary>
        None,

        /// <summary>The system's default proxy.</summary>
        DefaultProxy
    }

    /// <summary>
    /// Where and as whom a web service (SOAP) communicator connects.
    /// </summary>
    public interface IWebServiceCommunicatorInformation : INetCommunicatorInformation
    {
        /// <summary>Gets how the proxy is used.</summary>
        ProxyOptions ProxyOptions { get; }

        /// <summary>Gets which credentials are given to the proxy.</summary>
        CredentialsOptions ProxyCredentialsOptions { get; }
    }

    /// <summary>
    /// Where and as whom a web service communicator connects.
    /// </summary>
    public class WebServiceCommunicatorInformation : NetCommunicatorInformationBase, IWebServiceCommunicatorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="WebServiceCommunicatorInformation"/> class.</summary>
        public WebServiceCommunicatorInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout, ProxyOptions proxyOptions, CredentialsOptions proxyCredentialsOptions)
            : base(credentialsOptions, customCredentials, uri, certificates, certificateValidation, preauthenticate, useDefaultTimeout, timeout)
        {
            ProxyOptions = proxyOptions;
            ProxyCredentialsOptions = proxyCredentialsOptions;
        }

        /// <inheritdoc />
        public ProxyOptions ProxyOptions { get; private set; }

        /// <inheritdoc />
        public CredentialsOptions ProxyCredentialsOptions { get; private set; }
    }

    /// <summary>
    /// Reads web service communicator information from a communicator element.
    /// </summary>
    public class WebServiceCommunicatorInformationFactory : NetCommunicatorInformationFactoryBase<IWebServiceCommunicatorInformation>
    {
        /// <summary>The proxy options attribute.</summary>
        public static readonly XName ProxyOptionsAttributeName = "proxyOptions";

        /// <summary>The proxy credentials attribute.</summary>
        public static readonly XName ProxyCredentialsOptionsAttributeName = "proxyCredentialsOptions";

        /// <inheritdoc />
        protected override IWebServiceCommunicatorInformation CreateCommunicatorInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout, XElement communicatorElement)
        {
            return new WebServiceCommunicatorInformation(
                credentialsOptions,
                customCredentials,
                uri,
                certificates,
                certificateValidation,
                preauthenticate,
                useDefaultTimeout,
                timeout,
                communicatorElement.ParseAttributeValueAsEnum(ProxyOptionsAttributeName, ProxyOptions.None),
                communicatorElement.ParseAttributeValueAsEnum(ProxyCredentialsOptionsAttributeName, CredentialsOptions.None));
        }
    }

    /// <summary>
    /// The settings of an HTTP communicator.
    /// </summary>
    public interface IHttpCommunicatorInformation : INetCommunicatorInformation
    {
    }

    /// <summary>
    /// Reads HTTP communicator information.
    /// </summary>
    /// <typeparam name="TInformation">The information type made.</typeparam>
    public interface IHttpCommunicatorInformationFactory<out TInformation> : IPlugInFactory<TInformation, XElement>
        where TInformation : IHttpCommunicatorInformation
    {
    }

    /// <summary>
    /// The settings of an HTTP communicator.
    /// </summary>
    public class HttpCommunicatorInformation : NetCommunicatorInformationBase, IHttpCommunicatorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="HttpCommunicatorInformation"/> class.</summary>
        public HttpCommunicatorInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout)
            : base(credentialsOptions, customCredentials, uri, certificates, certificateValidation, preauthenticate, useDefaultTimeout, timeout)
        {
        }
    }

    /// <summary>
    /// Reads HTTP communicator information from a communicator element; the uri is required.
    /// </summary>
    public class HttpCommunicatorInformationFactory : NetCommunicatorInformationFactoryBase<IHttpCommunicatorInformation>, IHttpCommunicatorInformationFactory<IHttpCommunicatorInformation>
    {
        /// <inheritdoc />
        /// <exception cref="ArgumentException">The element has no uri.</exception>
        protected override IHttpCommunicatorInformation CreateCommunicatorInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout, XElement communicatorElement)
        {
            if (uri == null)
            {
                throw new ArgumentException(string.Format("The <{0}> element has no {1} attribute.", communicatorElement.Name, NetCommunicatorConstants.UriAttributeName), "communicatorElement");
            }

            return new HttpCommunicatorInformation(credentialsOptions, customCredentials, uri, certificates, certificateValidation, preauthenticate, useDefaultTimeout, timeout);
        }
    }

    /// <summary>
    /// Writes HTTP communicator information as an element.
    /// </summary>
    public class HttpCommunicatorInformationAdapter : NetCommunicatorInformationAdapterBase<IHttpCommunicatorInformation>
    {
        /// <summary>Initializes a new instance of the <see cref="HttpCommunicatorInformationAdapter"/> class.</summary>
        public HttpCommunicatorInformationAdapter(XName rootElementName)
            : base(rootElementName)
        {
        }
    }

    /// <summary>
    /// The logging settings of a communicator.
    /// </summary>
    public interface ILogCommunicatorInformation
    {
        /// <summary>Gets a value indicating whether the communicator's calls are logged.</summary>
        bool LogCalls { get; }
    }

    /// <summary>
    /// Reads communicator logging settings.
    /// </summary>
    /// <typeparam name="TInformation">The information type made.</typeparam>
    public interface ILogCommunicatorInformationFactory<out TInformation> : IPlugInFactory<TInformation, XElement>
        where TInformation : ILogCommunicatorInformation
    {
    }

    /// <summary>
    /// The logging settings of a communicator.
    /// </summary>
    public class LogCommunicatorInformation : ILogCommunicatorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="LogCommunicatorInformation"/> class.</summary>
        public LogCommunicatorInformation(bool logCalls)
        {
            LogCalls = logCalls;
        }

        /// <inheritdoc />
        public bool LogCalls { get; private set; }
    }

    /// <summary>
    /// Reads communicator logging settings from the logCalls attribute.
    /// </summary>
    public class LogCommunicatorInformationFactory : ILogCommunicatorInformationFactory<ILogCommunicatorInformation>
    {
        /// <summary>The attribute that turns logging on.</summary>
        public static readonly XName LogCallsAttributeName = "logCalls";

        /// <inheritdoc />
        public ILogCommunicatorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            return new LogCommunicatorInformation(factoryInformation.AttributeBooleanValue(LogCallsAttributeName, false));
        }
    }

    /// <summary>
    /// Writes communicator logging settings as an element.
    /// </summary>
    public class LogCommunicatorInformationAdapter : ICommunicatorInformationAdapter<ILogCommunicatorInformation>
    {
        private readonly XName _RootElementName;

        /// <summary>Initializes a new instance of the <see cref="LogCommunicatorInformationAdapter"/> class.</summary>
        public LogCommunicatorInformationAdapter(XName rootElementName)
        {
            if (rootElementName == null) throw new ArgumentNullException("rootElementName");
            _RootElementName = rootElementName;
        }

        /// <inheritdoc />
        public XElement Transform(ILogCommunicatorInformation sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");
            return new XElement(_RootElementName, new XAttribute(LogCommunicatorInformationFactory.LogCallsAttributeName, sourceValue.LogCalls));
        }
    }
}
