/*
 * Boots the web studio. A static constructor runs once per application domain: it reads the API
 * address, fills the connector, agent, gateway, transformation and plug-in registries from
 * built-in types and from plug-ins found in the bin folder, and adds their assemblies to the site
 * map. Application_Start then sets the controller factory and registers view assemblies, areas and
 * routes. These routes include ones that stream connector and adapter images fetched from the API.
 * The static Get*Controller methods resolve a registered type key to a controller name or plug-in
 * information, so they depend on registration having finished.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using BoC.Web.Mvc.PrecompiledViews;
using StackExchange.Profiling;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions;
using Elmerio.Connect.Web.Transformations.Extensions;
using ZenmeDor;
using ZenmeDor.Communicator;
using ZenmeDor.Web;
using ZenmeDor.Web.Extensions;

namespace Elmerio.Connect.Web
{
    public class MvcApplication : HttpApplication
    {
        /// <summary>
        /// Route token names shared by the image and default route templates; ResourceName must
        /// also match the route value that RetrieveImage reads back.
        /// </summary>
        private const string ActionName = "action";
        private const string ControllerName = "controller";
        private const string IdName = "id";
        private const string ResourceName = "resource";

        /// <summary>
        /// Branding singleton captured per application instance and handed to the controller
        /// factory in Application_Start.
        /// </summary>
        private readonly Product.IdentityBroker.IIdentityBrokerBranding _Branding;

        /// <summary>
        /// Read once from the apiAddress appSetting, so a missing key leaves it null. Every client,
        /// every plug-in and the controller factory receive this same value.
        /// </summary>
        private static readonly string ApiAddress;

        /// <summary>
        /// Runs once before the first MvcApplication is created or a static member is used, so the
        /// registries are filled before any request resolves a controller.
        /// </summary>
        static MvcApplication()
        {
            ApiAddress          = ConfigurationManager.AppSettings["apiAddress"];
            // Plug-in assemblies are looked for in the bin folder beneath the application base
            // directory.
            var based           = System.AppDomain.CurrentDomain.BaseDirectory;
            var dllDirectory    = System.IO.Path.Combine(based, @"bin");
            // Built-in connector types map to their controllers; plug-ins found below are filed
            // into the same registries under their attribute key.
            ConnectorControllers.Register("Elmerio.Connectors.CSV", typeof(CSVConnectorController));
            ConnectorControllers.Register("Elmerio.Connectors.PowerShell", typeof(PowerShellConnectorController));
            ConnectorControllers.Register("Elmerio.Connectors.Direct", typeof(DirectConnectorController));
            ConnectorControllers.Register("Elmerio.Connectors.Placeholder", typeof(PlaceholderConnectorController));

            // Agent and gateway types are keyed the same way, and are looked up by
            // GetAgentController and GetGatewayController below.
            AgentControllers.Register("Elmerio.Agent.FTP", typeof(FtpAgentController));
            AgentControllers.Register("Elmerio.Agent.SqlServerDatabase", typeof(SqlServerAgentController));
            AgentControllers.Register("Elmerio.Agent.OracleDb", typeof(OracleDbAgentController));
            AgentControllers.Register("Elmerio.Agent.OleDb", typeof(OleDbAgentController));

            GatewayControllers.Register("Elmerio.Gateway.Ldap", typeof(LdapGatewayController));
            GatewayControllers.Register("Elmerio.Gateway.OData", typeof(ODataGatewayController));
            GatewayControllers.Register("Elmerio.Gateway.SCIM", typeof(SCIMGatewayController));

            // Several transformation keys share one controller. The relational, date-relational,
            // time-relational and next-placement variants, with or without the .dn suffix, all use
            // JoinTransformationController, and the Relation.Group variants use
            // GroupTransformationController.
            TransformationControllers.Register("ConstantValue", typeof(ConstantTransformationController));
            TransformationControllers.Register("Move", typeof(RenameTransformationController));
            TransformationControllers.Register("CopyAttribute", typeof(CopyTransformationController));
            TransformationControllers.Register("TimeOffset", typeof(TimeOffsetTransformationController));
            TransformationControllers.Register("TimeOffsetFlag", typeof(TimeOffsetFlagTransformationController));
            TransformationControllers.Register("Multivalue.Union", typeof(MergeCollectionsTransformationsController));
            TransformationControllers.Register("Elmerio.Transformations.Join", typeof(JoinTransformationController));
            TransformationControllers.Register("IsOperative", typeof(IsOperativeTransformationController));
            TransformationControllers.Register("BusinessDayOffsetFlag", typeof(BusinessDayOffsetFlagTransformationController));
            TransformationControllers.Register("Multivalue.GenerateDNs", typeof(DNGeneratorTransformationController));
            TransformationControllers.Register("Elmerio.Transformations.Group", typeof(GroupTransformationController));
            TransformationControllers.Register("Relation.Multivalue.GenerateDNs", typeof(MultivalueGroupTransformationController));
            TransformationControllers.Register("Relation.Group.Multi", typeof(ForeignMultiValueGroupTransformationController));
            TransformationControllers.Register("PowerShell", typeof(PowerShellTransformationController));
            TransformationControllers.Register("Relational.Composite", typeof(JoinTransformationController));
            TransformationControllers.Register("Relational.Composite.Filter.String", typeof(JoinTransformationController));
            TransformationControllers.Register("DateRelational", typeof(JoinTransformationController));
            TransformationControllers.Register("DateRelational.dn", typeof(JoinTransformationController));
            TransformationControllers.Register("DateRelational.Compare.String", typeof(JoinTransformationController));
            TransformationControllers.Register("DateRelational.Compare.String.dn", typeof(JoinTransformationController));
            TransformationControllers.Register("DateRelational.Recent", typeof(JoinTransformationController));
            TransformationControllers.Register("DateRelational.Recent.dn", typeof(JoinTransformationController));
            TransformationControllers.Register("DateRelational.Relevant.dn", typeof(JoinTransformationController));
            TransformationControllers.Register("DateRelational.Relevant", typeof(JoinTransformationController));
            TransformationControllers.Register("NextPlacement", typeof(JoinTransformationController));
            TransformationControllers.Register("NextPlacement.dn", typeof(JoinTransformationController));
            TransformationControllers.Register("Relational", typeof(JoinTransformationController));
            TransformationControllers.Register("Relational.dn", typeof(JoinTransformationController));
            TransformationControllers.Register("Relational.Compare.String", typeof(JoinTransformationController));
            TransformationControllers.Register("Relational.Compare.String.dn", typeof(JoinTransformationController));
            TransformationControllers.Register("TimeRelational", typeof(JoinTransformationController));
            TransformationControllers.Register("TimeRelational.dn", typeof(JoinTransformationController));
            TransformationControllers.Register("TimeRelationalPrioritised", typeof(JoinTransformationController));
            TransformationControllers.Register("TimeRelationalPrioritised.dn", typeof(JoinTransformationController));
            TransformationControllers.Register("Relation.Group.Composite", typeof(GroupTransformationController));
            TransformationControllers.Register("Relation.Group.Composite.Filter.String", typeof(GroupTransformationController));
            TransformationControllers.Register("Relation.Group.dn", typeof(GroupTransformationController));
            TransformationControllers.Register("Relation.Group", typeof(GroupTransformationController));
            TransformationControllers.Register("Relation.Group.dn.DateRelational", typeof(GroupTransformationController));
            TransformationControllers.Register("Relation.Group.DateRelational", typeof(GroupTransformationController));
            TransformationControllers.Register("IsOperative.Inclusive", typeof(IsOperativeTransformationController));
            
            // The same bin folder is scanned twice: once for plug-in controller factories and once
            // for factories of plug-in controller information. Each result is keyed by the value
            // in its extensibility attribute.
            var enumeratedPlugins = new ExtensibilityPlugInDictionary<IElmerioStudioExtensibilityPlugInFactory, ElmerioController, IElmerioStudioExtensibilityPlugInInformation, ElmerioExtensibilityControllerAttribute>(
                new DirectoryInfo(dllDirectory), dllDirectory, ZenmeDor.SingletonBase<Product.IdentityBroker.ElmerioIdentityBrokerBranding, Product.IdentityBroker.ElmerioIdentityBrokerBranding>.Instance);

            var enumeratedPlugInInformations = new ExtensibilityPlugInDictionary<IElmerioStudioExtensibilityInformationPlugInFactory, IPlugInControllerInformation, IElmerioStudioExtensibilityInformationPlugInInformation, ElmerioExtensibilityControllerInformationAttribute>(
                new DirectoryInfo(dllDirectory), dllDirectory, ZenmeDor.SingletonBase<Product.IdentityBroker.ElmerioIdentityBrokerBranding, Product.IdentityBroker.ElmerioIdentityBrokerBranding>.Instance);

            // The as cast yields null for a missing or different provider, which stops startup
            // with a configuration error naming the actual provider type or the null text.
            var siteMapProvider = SiteMap.Provider as IdentityBrokerSiteMapProvider;
            if (siteMapProvider == null)
            {
                var actualSiteMapProviderName = SiteMap.Provider == null ? WebStudioResources.NullString : SiteMap.Provider.GetType().ToString();
                throw new ElmerioConfigurationException(string.Format(WebStudioResources.WrongSiteMapProviderTemplate, actualSiteMapProviderName));
            }
            // The site map is seeded from this application and the shared framework assemblies
            // before the loop below adds any plug-in assembly.
            siteMapProvider.InitializeForAssembly(typeof(MvcApplication).Assembly);
            siteMapProvider.InitializeForAssembly(typeof(SharedController).Assembly);
            siteMapProvider.InitializeForAssembly(typeof(LoggingFrameworkAreaRegistration).Assembly);
            siteMapProvider.InitializeForAssembly(typeof(ApiFrameworkAreaRegistration).Assembly);

            // Initializing PlugIns' Information
            var plugInInfos = new Dictionary<string, IPlugInControllerInformation>();
            // Information objects are built before the plug-in loop so that a plug-in controller
            // found there can be matched to the information stored under the same key.
            var plugInFactoryInfo = new ElmerioStudioExtensibilityInformationPlugInInformation();
            foreach (var plugInPair in enumeratedPlugInInformations)
            {
                var plugInInfo = plugInPair.Value.CreateComponent(plugInFactoryInfo);
                // Dictionary.Add throws if two information plug-ins share a key, which aborts
                // startup.
                plugInInfos.Add(plugInPair.Key, plugInInfo);
            }

            var plugInFactoryInformaion = new ElmerioStudioExtensibilityPlugInInformation();
            // Each discovered plug-in is created, given the API address and branding, initialised,
            // and then filed into the first registry whose base type it matches.
            foreach (var plugInTypePair in enumeratedPlugins)
            {
                var plugIn = plugInTypePair.Value.CreateComponent(plugInFactoryInformaion);
                // The API address and branding are set before Initialize so the plug-in can use
                // them while preparing.
                plugIn.ServiceAddress = ApiAddress;
                plugIn.Branding = ZenmeDor.SingletonBase<Elmerio.Product.IdentityBroker.ElmerioIdentityBrokerBranding, Product.IdentityBroker.ElmerioIdentityBrokerBranding>.Instance;

                // Prepare PlugIn for use
                plugIn.Initialize();

                // The registries record the concrete plug-in type under the key taken from its
                // extensibility attribute.
                var type = plugIn.GetType();
                string attributeKey = plugInTypePair.Key;
                
                // Regiter in the output Dictionary with the content of our Attribute and Type
                if (plugIn is ExtensibleConnectorController || plugIn is ConnectorControllerBase)
                    ConnectorControllers.Register(attributeKey, type);
                else if (plugIn is ExtensibleAgentController || plugIn is AgentControllerBase)
                    AgentControllers.Register(attributeKey, type);
                else if (plugIn is GatewayControllerBase)
                    GatewayControllers.Register(attributeKey, type);
                else if (plugIn is ExtensibleTransformationController ||
                    plugIn is TransformationControllerBase)
                    TransformationControllers.Register(attributeKey, type);
                else if (plugIn is ExtensiblePlugInController ||
                    plugIn is PlugInControllerBase)
                {
                    // Plug-in controllers are registered by their information object rather than
                    // their type, so a plug-in with no matching information plug-in aborts
                    // startup.
                    IPlugInControllerInformation plugInInfo;
                    if (!plugInInfos.TryGetValue(attributeKey, out plugInInfo))
                    {
                        throw new Exception(string.Format(WebStudioResources.MissingPlugInControllerInformationTemplate, attributeKey));
                    }
                    PlugInControllers.Register(attributeKey, plugInInfo);
                }

                // Every plug-in's assembly is added to the view parts registry and the site map,
                // including one that matches none of the registries above.
                var asm = type.Assembly;
                ApplicationPartRegistry.Register(asm);
                siteMapProvider.InitializeForAssembly(asm);
            }
             
        }

        /// <summary>
        /// Each access builds a new profiled client wrapped around a client for ApiAddress; no
        /// instance is cached or shared between calls.
        /// </summary>
        private IAdapterClient AdapterClient
        {
            get { return new ProfiledAdapterClient(new AdapterClient(ApiAddress)); }
        }

        /// <summary>
        /// Same per-access construction as AdapterClient, for the connector API.
        /// </summary>
        private IConnectorClient ConnectorClient
        {
            get { return new ProfiledConnectorClient(new ConnectorClient(ApiAddress)); }
        }

        /// <summary>
        /// Runs for each HttpApplication instance that ASP.NET creates, unlike the static
        /// constructor, which runs once.
        /// </summary>
        public MvcApplication()
        {
            _Branding = ZenmeDor.SingletonBase<Product.IdentityBroker.ElmerioIdentityBrokerBranding, Product.IdentityBroker.ElmerioIdentityBrokerBranding>.Instance;
        }

        /// <summary>
        /// Called from Application_Start with the global route table; routes are matched in the
        /// order they are added.
        /// </summary>
        public void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handlers bypass routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // These handlers block on the async image lookup with Result. The awaits in this class
            // use ConfigureAwait(false), so their continuations do not need the request context
            // that is blocked.
            IRouteHandler connectorImageRouteHandler = new StreamImageRouteHandler(context => RetrieveConnectorImage(context).Result);
            IRouteHandler adapterImageRouteHandler = new StreamImageRouteHandler(context => RetrieveAdapterImage(context).Result);

            // Formatting doubles the braces, so this yields the template {resource}.connector. The
            // deeper pairs give {controller}/{resource}.connector and
            // {controller}/{action}/{resource}.connector, so an image path of one, two or three
            // segments matches.
            routes.Add(new Route(string.Format("{{{0}}}{1}", ResourceName, ".connector"), connectorImageRouteHandler));
            routes.Add(new Route(string.Format("{{{0}}}{1}", ResourceName, ".adapter"), adapterImageRouteHandler));

            routes.Add(new Route(string.Format("{{{0}}}/{{{1}}}{2}", ControllerName, ResourceName, ".connector"), connectorImageRouteHandler));
            routes.Add(new Route(string.Format("{{{0}}}/{{{1}}}{2}", ControllerName, ResourceName, ".adapter"), adapterImageRouteHandler));

            routes.Add(new Route(string.Format("{{{0}}}/{{{1}}}/{{{2}}}{3}", ControllerName, ActionName, ResourceName, ".connector"), connectorImageRouteHandler));
            routes.Add(new Route(string.Format("{{{0}}}/{{{1}}}/{{{2}}}{3}", ControllerName, ActionName, ResourceName, ".adapter"), adapterImageRouteHandler));

            // Added after the image routes because a path such as Home/Index/x.adapter also fits
            // {controller}/{action}/{id}. With the default route first, image requests would reach
            // a controller instead. Missing segments default to Home, Index and no id.
            routes.MapRoute(
                "Default",
                string.Format("{{{0}}}/{{{1}}}/{{{2}}}", ControllerName, ActionName, IdName),
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }

        /// <summary>
        /// Profiling starts only with a debugger attached, so other requests run without a
        /// profiler.
        /// </summary>
        protected void Application_BeginRequest()
        {
            if (Debugger.IsAttached)
            {
                MiniProfiler.StartNew();
            }
        }

        /// <summary>
        /// Sets data-annotation metadata and the Elmerio controller factory, registers the
        /// view-part assemblies, then registers areas and routes.
        /// </summary>
        protected void Application_Start()
        {
            ModelMetadataProviders.Current = new DataAnnotationsModelMetadataProvider();
            // The factory receives the same branding and API address that plug-ins were given in
            // the static constructor.
            ControllerBuilder.Current.SetControllerFactory(new ElmerioControllerFactory(_Branding, ApiAddress, null));
            // Each assembly registered with the precompiled-views registry can supply views;
            // plug-in assemblies were already added in the static constructor.
            ApplicationPartRegistry.Register(typeof(MvcApplication).Assembly);
            ApplicationPartRegistry.Register(typeof(CoreFrameworkAreaRegistration).Assembly);
            ApplicationPartRegistry.Register(typeof(SchedulesFrameworkAreaRegistration).Assembly);
            ApplicationPartRegistry.Register(typeof(LoggingFrameworkAreaRegistration).Assembly);
            ApplicationPartRegistry.Register(typeof(AboutFrameworkAreaRegistration).Assembly);
            ApplicationPartRegistry.Register(typeof(AlertFrameworkAreaRegistration).Assembly);
            ApplicationPartRegistry.Register(typeof(SiteMapFrameworkAreaRegistration).Assembly);
            ApplicationPartRegistry.Register(typeof(CoreExtensibilityAreaRegistration).Assembly);
            ApplicationPartRegistry.Register(typeof(ApiFrameworkAreaRegistration).Assembly);
            ApplicationPartRegistry.Register(typeof(NetCommunicatorViewInformation).Assembly);
            ApplicationPartRegistry.Register(typeof(HttpCommunicatorViewInformation).Assembly);
            ApplicationPartRegistry.Register(typeof(CredentialsCommunicatorViewInformation).Assembly);
            ApplicationPartRegistry.Register(typeof(ProxyCommunicatorViewInformation).Assembly);
            ApplicationPartRegistry.Register(typeof(WcfCommunicatorViewInformation).Assembly);
            ApplicationPartRegistry.Register(typeof(ConnectorControllerBase).Assembly);
            ApplicationPartRegistry.Register(typeof(TransformationControllerBase).Assembly);
            ApplicationPartRegistry.Register(typeof(AgentControllerBase).Assembly);
            ApplicationPartRegistry.Register(typeof(GatewayControllerBase).Assembly);
            ApplicationPartRegistry.Register(typeof(PlugInControllerBase).Assembly);            
            // Areas register before RegisterRoutes, so their routes come ahead of the image and
            // default routes in the shared RouteTable.
            AreaRegistration.RegisterAllAreas();
            RegisterRoutes(RouteTable.Routes);
            ControllerBuilder.Current.DefaultNamespaces.Add("Elmerio.Connect.Web");
        }

        protected void Application_EndRequest()
        {
            // The null-conditional call makes this do nothing when BeginRequest started no
            // profiler; results are kept rather than discarded.
            MiniProfiler.Current?.Stop(discardResults: false);
        }

        /// <summary>
        /// Returns controller name for the specified connector type
        /// </summary>
        /// <param name="type">Connector type.</param>
        /// <returns>Controller name.</returns>
        public static string GetConnectorController(string type)
        {
            // For example, Elmerio.Connectors.CSV yields the name recorded for
            // CSVConnectorController, while a type that was never registered yields
            // DefaultConnector instead of failing.
            string controller;
            if (!ConnectorControllers.Items.TryGetValue(type, out controller))
            {
                return "DefaultConnector";
            }
            return controller;
        }

        /// <summary>
        /// Resolves an agent type key to its registered controller name, falling back to
        /// DefaultAgent when the key was never registered.
        /// </summary>
        public static string GetAgentController(string type)
        {
            string controller;
            if (!AgentControllers.Items.TryGetValue(type, out controller))
            {
                return "DefaultAgent";
            }
            return controller;
        }

        /// <summary>
        /// Returns controller name for the specified transformation type
        /// </summary>
        /// <param name="type">Transformation type.</param>
        /// <returns>Controller name.</returns>
        public static string GetTransformationController(string type)
        {
            // Unregistered transformation types, including any key not in the static constructor's
            // list or a plug-in's attribute, fall back to DefaultTransformation.
            string controller;
            if (!TransformationControllers.Items.TryGetValue(type, out controller))
            {
                return "DefaultTransformation";
            }
            return controller;
        }
        
        /// <summary>
        /// Returns controller name for the specified gateway type
        /// </summary>
        /// <param name="type">Gateway type.</param>
        /// <returns>Controller name.</returns>
        public static string GetGatewayController(string type)
        {
            // Unregistered gateway types fall back to DefaultGateway.
            string controller;
            if (!GatewayControllers.Items.TryGetValue(type, out controller))
            {
                return "DefaultGateway";
            }
            return controller;
        }

        /// <summary>
        /// Retrieves all PlugIn controllers.
        /// </summary>
        /// <returns>PlugIn controllers.</returns>
        public static IEnumerable<IPlugInControllerInformation> GetPlugInControllers()
        {
            // The always-true filter returns every registered plug-in information, sorted by link
            // name.
            return GetPlugInControllers(plugin => true);
        }
        
        /// <summary>
        /// Retrieves all 'Minor' PlugIn controllers.
        /// </summary>
        /// <returns>PlugIn controllers.</returns>
        public static IEnumerable<IPlugInControllerInformation> GetMinorPlugInControllers()
        {
            // The minor and major sets are complementary; together they cover every registered
            // plug-in.
            return GetPlugInControllers(plugin => !plugin.MajorPlugIn);
        }
        
        /// <summary>
        /// Retrieves all 'Major' PlugIn controllers.
        /// </summary>
        /// <returns>PlugIn controllers.</returns>
        public static IEnumerable<IPlugInControllerInformation> GetMajorPlugInControllers()
        {
            return GetPlugInControllers(plugin => plugin.MajorPlugIn);
        }

        /// <summary>
        /// Retrieves PlugIn controller information corresponding to specified type during registration.
        /// </summary>
        /// <param name="type">PlugIn type.</param>
        /// <returns>PlugIn controller information.</returns>
        public static IPlugInControllerInformation GetPlugInController(string type)
        {
            // Unlike the other lookups there is no default: an unregistered key throws with the
            // NotExistsPlugInControllerInformation message.
            IPlugInControllerInformation controller;
            if (!PlugInControllers.Items.TryGetValue(type, out controller))
            {
                throw new Exception(string.Format(WebStudioResources.NotExistsPlugInControllerInformation, type));
            }
            return controller;
        }

        /// <summary>
        /// Retrieves all PlugIn controllers filtered by specified condition.
        /// </summary>
        /// <param name="filter">Conditions that PlugIn's should satisfy.</param>
        /// <returns>PlugIn controllers satisfying specified conditions.</returns>
        private static IEnumerable<IPlugInControllerInformation> GetPlugInControllers(Func<IPlugInControllerInformation, bool> filter)
        {
            // Results are sorted by LinkName and copied to an array, so callers get a fixed
            // snapshot of the registry at call time.
            return PlugInControllers.Items.Values.Where(filter).OrderBy(value => value.LinkName).ToArray();
        }

        #region ImageProvider

        /// <summary>
        /// Passes the connector client's image call to RetrieveImage, which takes the id from the
        /// route.
        /// </summary>
        private async Task<ContentTypeStream> RetrieveConnectorImage(HttpContext context)
        {
            var streamImage = await RetrieveImage(
                context,
                connectorId => ConnectorClient.GetConnectorImageAsync(connectorId)
            ).ConfigureAwait(continueOnCapturedContext: false);
            return streamImage;
        }

        /// <summary>
        /// Same flow as RetrieveConnectorImage, using the adapter client's image call.
        /// </summary>
        private async Task<ContentTypeStream> RetrieveAdapterImage(HttpContext context)
        {
            var streamImage = await RetrieveImage(
                context,
                adapterId => AdapterClient.GetAdapterImageAsync(adapterId)
            ).ConfigureAwait(continueOnCapturedContext: false);
            return streamImage;
        }

        private async Task<ContentTypeStream> RetrieveImage(HttpContext context, Func<Guid, Task<FileResponse>> retrieveImage)
        {           
            // Reads the resource route value, such as the part before .connector in
            // {controller}/{resource}.connector, and parses it as a Guid. A value that is not a
            // Guid makes Guid.Parse throw FormatException, which fails the request.
            var id = context.Request.RequestContext.RouteData.Values[ResourceName].ToString();
            var partitionId = Guid.Parse(id);
            var retrievedImage = await retrieveImage(partitionId).ConfigureAwait(continueOnCapturedContext: false);                        
            IEnumerable<string> contentTypes;
            
            // A response without a Content-Type header is served as image/jpeg. If the header is
            // present but empty, FirstOrDefault gives null.
            if(!retrievedImage.Headers.TryGetValue("Content-Type", out contentTypes))
            {
                contentTypes = new[] { @"image/jpeg" };
            }

            // The API response stream is passed on unread and is not disposed here; the returned
            // ContentTypeStream carries it to the route handler.
            var response = new ContentTypeStream(contentTypes.FirstOrDefault() , retrievedImage.Stream);

            return response;
        }

        #endregion
    }
}
