namespace Elmerio.Connect.Web
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using ZenmeDor.Web;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.Plus;

    /// <summary>
    /// Defines the specific controller for Provisions.
    /// </summary>
    public abstract class ExtensibleProvisionController : ExtensiblePlusControllerBase
    {
        /// <summary>
        /// Key shared by the Create site node's DynamicTitle and the title retrieval registered in
        /// the constructor. Both must use this same string or the node falls back to its static
        /// title.
        /// </summary>
        private const string ExtensibleProvisioningCreateDynamicTitle = "ExtensibleProvisioningCreateTitle";

        /// <summary>
        /// Key shared by the Create site node's DynamicDescription and the description retrieval
        /// registered in the constructor.
        /// </summary>
        private const string ExtensibleProvisioningCreateDynamicDescription = "ExtensibleProvisioningCreateDescription";

        /// <summary>
        /// Key read from the node's string data to find the chosen provisioning type. It must match
        /// the route or query value name that carries the type, "provisionType".
        /// </summary>
        private const string ProvisioningFactoryTypeRouteName = "provisionType";

        /// <summary>
        /// Key shared by the Edit site node's DynamicTitle and its registered title retrieval.
        /// </summary>
        private const string ExtensibleProvisioningEditDynamicTitle = "ExtensibleProvisioningEditTitle";

        /// <summary>
        /// Key shared by the Edit site node's DynamicDescription and its registered description
        /// retrieval.
        /// </summary>
        private const string ExtensibleProvisioningEditDynamicDescription = "ExtensibleProvisioningEditDescription";

        /// <summary>
        /// Defines the dynamic value name for the Link.
        /// </summary>
        public const string DynamicLinkIdKey = "LinkId";

        /// <summary>
        /// Defines the dynamic value name for the previous provision Id.
        /// </summary>
        public const string PreviousProvisionId = "PreviousProvisionId";

        /// <summary>
        /// Defines the dynamic value name for the Provision type.
        /// </summary>
        public const string ProvisionType = "ProvisionType";

        /// <summary>
        /// Defines the dynamic value name for the IsIncoming.
        /// </summary>
        public const string IsIncoming = "IsIncoming";

        /// <summary>
        /// Defines the dynamic value name for the ProvisionngStep
        /// </summary>
        public const string ProvisioningStep = "ProvisioningStep";

        /// <summary>
        /// Registers the dynamic titles and descriptions of the provisioning site map nodes.
        /// </summary>
        protected ExtensibleProvisionController()
        {
            // Registration runs on every construction of any derived controller, so the same keys
            // are registered again for each request's controller instance.
            ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddTitleRetrieval(ExtensibleProvisioningCreateDynamicTitle, (node, attribute, context, values, data, postedData, stringData) =>
            {
                // Throws if the string data names no registered factory, or if more than one
                // factory has that name, so a page without a valid provisionType value cannot
                // render its title.
                var factoryDetails = GetRegisteredProvisioningFactoryDetails(stringData);
                return String.Format(ExtensibilityResources.ExtensibleProvisioningCreateTitleTemplate, factoryDetails.ProvisionDisplayName);
            });

            ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddDescriptionRetrieval(ExtensibleProvisioningCreateDynamicDescription, (node, attribute, context, values, data, postedData, stringData) =>
            {
                var factoryDetails = GetRegisteredProvisioningFactoryDetails(stringData);
                // The description template takes two arguments, the display name as {0} and the
                // description as {1}.
                return String.Format(ExtensibilityResources.ExtensibleProvisioningCreateTitleDescriptionTemplate, factoryDetails.ProvisionDisplayName, factoryDetails.ProvisionDescription);
            });

            // The edit title looks up the same factory by the same route value as the create
            // title, so edit URLs must also carry provisionType.
            ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddTitleRetrieval(ExtensibleProvisioningEditDynamicTitle, (node, attribute, context, values, data, postedData, stringData) =>
            {
                var factoryDetails = GetRegisteredProvisioningFactoryDetails(stringData);
                return String.Format(ExtensibilityResources.ExtensibleProvisioningEditTitleTemplate, factoryDetails.ProvisionDisplayName);
            });

            ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddDescriptionRetrieval(ExtensibleProvisioningEditDynamicDescription, (node, attribute, context, values, data, postedData, stringData) =>
            {
                var factoryDetails = GetRegisteredProvisioningFactoryDetails(stringData);
                return String.Format(ExtensibilityResources.ExtensibleProvisioningEditTitleDescriptionTemplate, factoryDetails.ProvisionDisplayName, factoryDetails.ProvisionDescription);
            });
        }

        /// <summary>
        /// Create view based on the factory.
        /// </summary>
        /// <param name="createInformation">Contains information used</param>
        /// <returns>Returns an ActionResult.</returns>
        [HttpGet]
        [DynamicValueMapping(DynamicLinkIdKey, "linkId", DynamicValueMappingType.MapToDynamicValue)]
        [DynamicValueMapping(PreviousProvisionId, "previousProvisionId", DynamicValueMappingType.MapToDynamicValue)]
        [DynamicValueMapping(ProvisionType, "provisionType", DynamicValueMappingType.MapToDynamicValue)]
        [DynamicValueMapping(IsIncoming, "isIncoming", DynamicValueMappingType.MapToDynamicValue)]
        [DynamicValueMapping(ProvisioningStep, "provisioningStep", DynamicValueMappingType.MapToDynamicValue)]
        [ElmerioSiteNode("ExtensibleProvisioningCreate", typeof(ExtensibilitySiteMapResources), "ChooseProvisioningSource", DynamicTitle = ExtensibleProvisioningCreateDynamicTitle, DynamicDescription = ExtensibleProvisioningCreateDynamicDescription)]
        public abstract ActionResult Create(CreateProvisionInformation createInformation);

        /// <summary>
        /// Only the link id is mapped to a dynamic value here. Unlike Create, the provision type
        /// and step are not mapped, so the title lookup needs provisionType to arrive in the
        /// request data by some other means.
        /// </summary>
        [HttpGet]
        [DynamicValueMapping(DynamicLinkIdKey, "linkId", DynamicValueMappingType.MapToDynamicValue)]
        [ElmerioSiteNode("ExtensibleProvisioningEdit", typeof(ExtensibilitySiteMapResources), "LinkDetails", DynamicTitle = ExtensibleProvisioningEditDynamicTitle, DynamicDescription = ExtensibleProvisioningEditDynamicDescription, Area = "Extensibility")]
        public abstract Task<ActionResult> Edit(EditProvisionInformation editInformation);

        /// <summary>
        /// Gets the provision information for display.
        /// </summary>
        /// <param name="displayInformation">Contains the Display information to display.</param>
        /// <returns>Returns a partial to display teh Provision information.</returns>
        [ElmerioNonSiteMapNode]
        [HttpGet]
        [DynamicValueMapping(DynamicLinkIdKey, "linkId", DynamicValueMappingType.MapToDynamicValue)]        
        public abstract Task<PartialViewResult> Display(DisplayProvisionInformation displayInformation);

        /// <summary>
        /// Populates the incoming view information with all the requisite data.
        /// </summary>
        /// <param name="incomingViewInformation">Contains the details of teh view to populater</param>
        /// <returns>Returns an awaitable task.</returns>
        protected async Task Populate(IProvisionViewInformation incomingViewInformation)
        {
            // Checked before any remote call, so no request is sent for a null argument.
            if (incomingViewInformation == null)
            {
                throw new ArgumentNullException("incomingViewInformation");
            }

            // If the remote call fails, HandleRemoteException's fallback is an empty collection,
            // so the list comes out empty instead of the page failing. ToDictionary throws if two
            // adapters share an id.
            incomingViewInformation.Adapters = (await HandleRemoteException(() => AdapterClient.GetAllAdaptersAsync(), new System.Collections.ObjectModel.ObservableCollection<AdapterRemotingConfigurationInformation>())).ToDictionary(adapter => adapter.AdapterId, adapter => adapter.AdapterName);
            // Connectors are keyed by ConnectorId and shown by DisplayName. The same empty
            // fallback applies.
            incomingViewInformation.Connectors = (await HandleRemoteException(() => ConnectorClient.GetAllConnectorsAsync(), new System.Collections.ObjectModel.ObservableCollection<BasicConnectorInformation>())).ToDictionary(connector => connector.ConnectorId, connector => connector.DisplayName);
            // Links are keyed by Key. A duplicate Key makes ToDictionary throw, and the empty
            // fallback does not catch that.
            incomingViewInformation.Links = (await HandleRemoteException(() => LinkClient.GetAllLinkInformationAsync(), new System.Collections.ObjectModel.ObservableCollection<LinkRemotingInformation>())).ToDictionary(link => link.Key, link => link.DisplayName);
            // Lockers use the same key and fallback pattern as links. The four lists are filled
            // one after another, each awaited in turn.
            incomingViewInformation.Lockers = (await HandleRemoteException(() => LockerClient.GetLockerConfigurationsAsync(), new System.Collections.ObjectModel.ObservableCollection<LockerRemotingInformation>())).ToDictionary(locker => locker.Key, locker => locker.DisplayName);
        }

        /// <summary>
        /// Navigates to the link details view.
        /// </summary>
        /// <param name="linkId">The id of the Link toview.</param>
        /// <returns>Returns an ActionResult.</returns>
        protected ActionResult NavigateToLink(Guid linkId)
        {
            // The target is the LinkDetails action of the Link controller in the Extensibility
            // area. Leaving out the area would resolve it against the current area.
            return RedirectToAction("LinkDetails", "Link", new
            {
                linkId,
                area = "Extensibility"
            });
        }

        /// <summary>
        /// Gets the registered provisioning factory details.
        /// </summary>
        /// <param name="stringData">Contains the display information.</param>
        /// <returns>Returns the registered provisioning factory information.</returns>
        protected IProvisioningTaskFactoryDescriptionInformation GetRegisteredProvisioningFactoryDetails(System.Collections.Specialized.NameValueCollection stringData)
        {
            // Reads null when the key is absent. A null type then matches only a factory whose
            // Name is null.
            var provisionType = stringData[ProvisioningFactoryTypeRouteName];
            // This blocks on .Result, which wraps remote failures in an AggregateException. Single
            // throws when there is no match or more than one match.
            return ProvisioningClient.GetProvisioningTaskFactoryDescriptionInformationAsync().Result.Single(selectedProvision => selectedProvision.Name == provisionType);
        }

        /// <summary>
        /// Handles the null returned Connector Type for the Connection.
        /// </summary>
        /// <param name="information">Contains the configuration information</param>
        /// <param name="linkId">Contains the identifier of the Link</param>
        /// <param name="operation">Contains the operation class with which to perform an operation against the connector.</param>
        protected void HandleNullRetrievedInformation(Object information, Guid linkId, string operation)
        {
            // Only null is rejected. Any non-null object passes, whatever its content.
            if (information == null)
            {
                // The message template receives the link id as {0} and the operation as {1}.
                throw new Exception(String.Format(ConnectorApiResources.ConnectorTypeNotFoundMessageTemplate, linkId, operation));
            }
        }
    }
}
