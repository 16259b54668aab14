namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The product names of the Event Broker, used by the service, its log entries and the web UI.
    /// </summary>
    public sealed class EventBrokerBranding
    {
        /// <summary>
        /// The single instance.
        /// </summary>
        private static readonly EventBrokerBranding _Instance = new EventBrokerBranding();

        /// <summary>
        /// The company and product name.
        /// </summary>
        private const string CompanyAndProductNameValue = "ELMERIO Event Broker";

        /// <summary>
        /// The name the service is installed under; the same as its event log source.
        /// </summary>
        private const string ServiceNameValue = "ELMERIO Event Broker Service";

        /// <summary>
        /// The product title.
        /// </summary>
        private const string ProductTitleValue = "Event Broker";

        /// <summary>
        /// The about text; formatted with the major, minor, build and revision numbers of the version.
        /// </summary>
        private const string AboutInformationValue = "ELMERIO Event Broker {0}.{1}.{2}.{3}";

        /// <summary>
        /// Prevents other instances.
        /// </summary>
        private EventBrokerBranding()
        {
        }

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static EventBrokerBranding Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// Gets the company and product name.
        /// </summary>
        public string CompanyAndProductName
        {
            get { return CompanyAndProductNameValue; }
        }

        /// <summary>
        /// Gets the name of the Windows service.
        /// </summary>
        public string ServiceName
        {
            get { return ServiceNameValue; }
        }

        /// <summary>
        /// Gets the product title.
        /// </summary>
        public string ProductTitle
        {
            get { return ProductTitleValue; }
        }

        /// <summary>
        /// Gets the about text, a format taking the version's major, minor, build and revision numbers.
        /// </summary>
        public string AboutInformation
        {
            get { return AboutInformationValue; }
        }
    }
}
