using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Runtime.Remoting.Messaging;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;
using Elmerio.Connect.Web;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Gateway;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Logging;
using ZenmeDor.Web;
using ZenmeDor.Web.Authorization;
using ZenmeDor.Web.Logging;
using ZenmeDor.Web.Schedules;
using ZenmeDor.Web.SiteMap;
using ZenmeDor.Web.Validation;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.IdentityBroker.Statistics.Api.Shared;

#region AdapterStatisticsInsertJobViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// View model for displaying the details of an adapter's insert job.
    /// </summary>
    public class AdapterStatisticsInsertJobViewInformation : StatisticsInsertJobViewInformation
    {
    }
}

#endregion

#region AdapterStatisticsUpdateJobViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// View model for displaying the details of an adapter's update job.
    /// </summary>
    public class AdapterStatisticsUpdateJobViewInformation : StatisticsUpdateJobViewInformation
    {
    }
}

#endregion

#region AdapterStatisticsClearJobViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// View model for displaying the details of an adapters change clear job.
    /// </summary>
    public class AdapterStatisticsClearJobViewInformation : StatisticsClearJobViewInformation
    {
        /// <summary>
        /// Scheduler state and the enabled and inhibited flags let the clear job view show whether
        /// the job can run for the adapter.
        /// </summary>
        public SchedulerState SchedulerState { get; set; }

        public bool Enabled { get; set; }

        public bool Inhibited { get; set; }

        public Guid AdapterId { get; set; }
    }
}

#endregion

#region AdapterStatisticsDeleteJobViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// View model for displaying the details of an adapter's delete change job.
    /// </summary>
    public class AdapterStatisticsDeleteJobViewInformation : StatisticsDeleteJobViewInformation
    {
    }
}

#endregion

#region AdapterStatisticsImportAllJobViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// View model for displaying the details of an adapter's import all job.
    /// </summary>
    public class AdapterStatisticsImportAllJobViewInformation : StatisticsImportAllJobViewInformation
    {
    }
}

#endregion

#region AdapterStatisticsImportChangesJobViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// View model for displaying the details of an adapter's import changes job.
    /// </summary>
    public class AdapterStatisticsImportChangesJobViewInformation : StatisticsChangesJobViewInformation
    {

    }
}

#endregion

#region AdapterTransformationsViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///   View model data used for conveys information about a specific adapter transformation.
    /// </summary>
    public class TransformationFunctionsViewInformation
    {
        public Guid TransformationId { get; set; }

        public bool IsScripted { get; set; }

        public Guid ContainingAdapterId { get; set; }

        public string TransformationType { get; set; }

        public bool Enabled { get; set; }

        public bool Inhibited { get; set; }
    }

    /// <summary>
    ///   View model data used for choosing a transformation.
    /// </summary>
    public class ChooseTransformationViewInformation
    {
        public Guid AdapterId { get; set; }

        public IEnumerable<AdapterEntityTransformationGeneratorDescription> AvailableTransformations { get; set; }

        public Guid PreviousTransformationId { get; set; }

        public AddOrUpdateTransformationViewInformation TransformationViewInformation { get; set; }

        public bool AgainstTransformation { get; set; }
    }
}

#endregion

#region TransformationsViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///   View model data used for conveys information about available transformations.
    /// </summary>
    public class TransformationsViewInformation
    {
        public AdapterEntityTransformationGeneratorDescription[] Descriptions { get; set; }

        public EntitySchemaViewInformation AdapterSchema { get; set; }

        public Guid AdapterId { get; set; }

        public string AdapterName { get; set; }

        public bool Enabled { get; set; }

        public bool Inhibited { get; set; }

        public IEnumerable<BasicTransformationInformation> Transformations { get; set; }
        /// <summary>
        /// Holds the exception raised while loading the schema, not a message string.
        /// </summary>
        public Exception SchemaFailedMessage { get; set; }

        public bool IsNotLdapCompliant { get; set; }

        public IEnumerable<string> NonUniqueAttributes { get; set; }

        public IEnumerable<string> IllegalAttributes { get; set; }

        public IDictionary<Guid, AdapterEntityTransformationSchemaContribution> Contributions { get; set; }
    }
}

#endregion

#region AgentIndexInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Model used to provide the information displayed on the agent manager index view.
    /// </summary>
    public class AgentIndexInformation
    {
        public AgentViewInformation[] Agents { get; set; } 
    }
}

#endregion

#region AgentViewExtensions.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     Extension methods for <see cref="AgentViewInformation" />.
    /// </summary>
    public static class AgentViewExtensions
    {
        public static AgentViewInformation ToView(this BasicAgentInformation remoting)
        {
            // Copies the same four fields as ToRemoting, so a round trip keeps every field of the
            // agent.
            return new AgentViewInformation
            {
                AgentId = remoting.AgentId,
                Description = remoting.Description,
                DisplayName = remoting.DisplayName,
                Type = remoting.Type
            };
        }

        /// <summary>
        /// Any field added to an agent must be copied in both methods, or it is lost on the round
        /// trip.
        /// </summary>
        public static BasicAgentInformation ToRemoting(this AgentViewInformation view)
        {
            return new BasicAgentInformation
            {
                AgentId = view.AgentId,
                Description = view.Description,
                DisplayName = view.DisplayName,
                Type = view.Type
            };
        }
    }
}

#endregion

#region AgentViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Represents an view model binding entity for an agent.
    /// </summary>
    public class AgentViewInformation
    {
        /// <summary>
        /// The agent identifier.
        /// </summary>
        public Guid AgentId { get; set; }

        /// <summary>
        /// The display name of the agent.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// An optional textual description of the agent.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The identity broker type name of the agent.
        /// </summary>
        public string Type { get; set; }
    }
}

#endregion

#region DefaultConnectorViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     View model data used for configuring connectors of unknown type.
    /// </summary>
    public class DefaultConnectorViewInformation : IConnectorViewInformation
    {
        public ConnectorDetailsViewInformation ConnectorDetails { get; set; }

        public bool EditMode { get; set; }

        public KeyValuePair<string, string>[] KnownConnectors { get; set; }
    }
}

#endregion

#region ConnectorViewCoreInformationFactory.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     Produces a view model from a <see cref="BasicConnectorInformation" />.
    /// </summary>
    public class ConnectorViewCoreInformationFactory : IPlugInFactory<Task<ConnectorViewInformation>, BasicConnectorInformation>
    {
        private readonly Func<IConnectorClient> _ConnectorClientFactory;

        public ConnectorViewCoreInformationFactory(Func<IConnectorClient> connectorClientFactory)
        {
            if (connectorClientFactory == null) throw new ArgumentNullException("connectorClientFactory");

            _ConnectorClientFactory = connectorClientFactory;
        }

        public async Task<ConnectorViewInformation> CreateComponent(BasicConnectorInformation factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

            // A new client is taken from the factory for each call and is not kept between calls.
            IConnectorClient client = _ConnectorClientFactory();

            // The comment and the description are awaited one after the other, so the second
            // request starts only once the first has finished.
            string comment = (await client.GetConnectorCommentAsync(factoryInformation.ConnectorId)).StringValue();

            string description =
                (await
                    client.GetConnectorDescriptionAsync(new[]
                    {
                        factoryInformation.ConnectorType
                    })).StringValue();

            return new ConnectorViewInformation
            {
                Type = factoryInformation.ConnectorType,
                DisplayName = factoryInformation.DisplayName,
                Id = factoryInformation.ConnectorId,
                QueueMissed = factoryInformation.QueueMissed,
                DeletionThreshold = factoryInformation.DeletionThreshold,
                Comment = comment,
                Description = description,
                ConnectorGroups = factoryInformation.ConnectorGroups,
                Enabled = factoryInformation.Enabled
            };
        }
    }
}

#endregion

#region ConnectorViewInformationFactoryDetailsFactory.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     Produces a view model from a <see cref="ConnectorFactoryDetails" />.
    /// </summary>
    public class ConnectorViewInformationFactoryDetailsFactory : IPlugInFactory<ConnectorViewInformation, ConnectorFactoryDetails >
    {
        public ConnectorViewInformation CreateComponent(ConnectorFactoryDetails factoryInformation)
        {
            // Only the description and type are filled; the identifier keeps its default value
            // because these details describe a connector type and not a stored connector.
            return new ConnectorViewInformation
            {
                Description = factoryInformation.Description ?? string.Empty,
                Type = factoryInformation.Name
            };
        }
    }
}

#endregion

#region ConnectorEntitySchemaViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     View model data used for conveys information about an entity schema.
    /// </summary>
    public class ConnectorEntitySchemaViewInformation : EntitySchemaViewInformation
    {
        public bool HasProviders { get; set; }

        public string SchemaErrored { get; set; }
    }
}

#endregion

#region ConnectorIndexModel.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// View model for connector index view.
    /// </summary>
    public class ConnectorIndexModel
    {
        public Guid? SelectedGroup { get; set; }

        public IEnumerable<ConnectorGroup> ConnectorGroups { get; set; }
    }
}

#endregion

#region ConnectorSchemaReversionViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>   Connector schema reversion view information. </summary>
    public class ConnectorSchemaReversionViewInformation
    {
        /// <summary>   Gets or sets the type of the connector. </summary>
        ///
        /// <value> The type of the connector. </value>

        [System.ComponentModel.DataAnnotations.Required]
        public string ConnectorType
        {
            get;
            set;
        }

        /// <summary>   Gets or sets the name of the display. </summary>
        ///
        /// <value> The name of the display. </value>

        [System.ComponentModel.DataAnnotations.Required]
        public string DisplayName
        {
            get;
            set;
        }

        /// <summary>   Gets or sets the identifier of the connector. </summary>
        ///
        /// <value> The identifier of the connector. </value>

        [System.ComponentModel.DataAnnotations.Required]
        public Guid ConnectorId
        {
            get;
            set;
        }

        /// <summary>   Gets or sets the information describing the expected connector configuration. </summary>
        ///
        /// <value> Information describing the expected connector configuration. </value>

        public EntitySchemaViewInformation ExpectedConnectorConfiguration
        {
            get;
            set;
        }
    }
}

#endregion

#region ConnectorsModel.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// View model for loading connector views on configure connectors pages.
    /// </summary>
    public class ConnectorsModel
    {
        /// <summary>
        /// Gets or sets the connector view informations.
        /// </summary>
        /// <value>The connector view informations.</value>
        public ConnectorViewInformation[] ConnectorViewInformations { get; set; }
        public Guid? GroupId { get; set; }
    }
}

#endregion

#region ConnectorTimingsViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     View model for viewing connector timings.
    /// </summary>
    public class ConnectorTimingsViewInformation
    {
        public Guid ConnectorId { get; set; }

        public bool ConnectorSupportsPolling { get; set; }

        public bool Enabled { get; set; }
    }
}

#endregion

#region ConnectorTransformedConfigurationViewInformation.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Represents information required by the connector transformed configuration view.
    /// </summary>
    public class ConnectorTransformedConfigurationViewInformation
    {
        /// <summary>
        /// Gets or sets the available file names.
        /// </summary>
        /// <value>The available file names.</value>
        public IEnumerable<string> AvailableFileNames { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the connector identifier.
        /// </summary>
        /// <value>The connector identifier.</value>
        public Guid? ConnectorId { get; set; }
    }
}

#endregion

#region ConnectorViewModels.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Return type for <see cref="ConnectorController.CopyConnector(Elmerio.Connect.Web.CopyConnectorViewInformation)"/>.
    /// </summary>
    public class CopyConnectorViewInformation
    {
        [System.ComponentModel.DataAnnotations.Required]
        public Guid Id
        {
            get;
            set;
        }

        [System.ComponentModel.DataAnnotations.Required]
        public string Name
        {
            get;
            set;
        }
    }

    public class CopySchemaRowViewInformation
    {
        public Guid ConnectorId
        {
            get;
            set;
        }

        public Guid SchemaRowKey
        {
            get;
            set;
        }

        public string FieldName
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Return type for <see cref="ConnectorController.AddOrUpdateTransformation"/>.
    /// </summary>
    public class AddOrUpdateTransformationViewInformation
    {
        public bool Edit
        {
            get;
            set;
        }

        public TransformationViewInformation Configuration
        {
            get;
            set;
        }

        public dynamic ExtendedDetails
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Return type for <see cref="ConnectorController.EditTransformationOnStep"/>.
    /// </summary>
    public class EditTransformationOnStepViewInformation
    {
        public IEnumerable<ControllerActionIdKey> KnownAvailableKeys
        {
            get;
            set;
        }

        [System.ComponentModel.DataAnnotations.Required]
        public string CurrentStepId
        {
            get;
            set;
        }

        [System.ComponentModel.DataAnnotations.Required]
        public AddOrUpdateTransformationViewInformation Configuration
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Return type for <see cref="ConnectorController.CreateConnector"/>.
    /// </summary>
    public class CreateConnectorViewInformation
    {
        [System.ComponentModel.DataAnnotations.Required]
        public string Type
        {
            get;
            set;
        }

        public IDictionary<string, RemotingConnectorFactoryDetails> Factories
        {
            get;
            set;
        }
    }
}

#endregion

#region IdentityServiceClientInstance.cs
#if IDENTITY_SERVICE_WCF // the obsolete WCF client stack (IIdentityServiceClient and its 15 engine clients) is not in the source

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     This class contains shared instances of the identity service client.
    /// </summary>
    /// <remarks>
    ///     Because the identity services uses a push mechanism, with the channels being the connection on which to share
    ///     the callback, making concurrent requests is problematic. To avoid this, the management studio maintains a single
    ///     shared instance of this client. Users are free to request an instance of the client at any time, but must respect
    ///     the locking that is used to co-ordinate activity. Failing to do so may result in undesired behaviour or exceptions.
    /// </remarks>
    [Obsolete("User web api instead.")]
    public static class IdentityServiceClientInstance
    {
        private const string EndpointAddressConfigurationKeyName = "endpointAddress";

        private static readonly EndpointAddress DefaultEndpointAddress = new EndpointAddress("http://localhost:59990/IdentityBroker/IdentityBrokerManagementStudio.svc");

        static IdentityServiceClientInstance()
        {
            // A missing app setting gives a null address, which the EndpointAddress constructor
            // rejects, so the built-in localhost address is then used; a malformed address falls
            // back the same way.
            try
            {
                // Try load host specified endpoint address.
                EndpointAddress = new EndpointAddress(ConfigurationManager.AppSettings[EndpointAddressConfigurationKeyName]);
            }
            catch (Exception)
            {
                EndpointAddress = DefaultEndpointAddress;
            }

            // Create the instance.
            IdentityServiceClient client = CreateComponent(EndpointAddress);

            // Set as instance.
            Instance = new ProfiledIdentityServiceClient(client);
        }

        /// <summary>
        /// Gets the service endpoint address used by this instance, which can be configured on the web application settings file.
        /// </summary>
        public static EndpointAddress EndpointAddress {
            get;
        }

        /// <summary>
        /// Gets the shared instance of the identity service client.
        /// </summary>
        public static IIdentityServiceClient Instance
        {
            get;
        }

        /// <summary>
        ///     Creates an <see cref="IdentityServiceClient" />.
        /// </summary>
        /// <param name="serviceEndpointAddress">
        ///     The endpoint to use for the identity services collection upon which all other service clients
        ///     will be based.
        /// </param>
        /// <returns>
        ///     A constructed instance of an identity service client.
        /// </returns>
        private static IdentityServiceClient CreateComponent(EndpointAddress serviceEndpointAddress)
        {
            // The named endpoint must exist in the client configuration; only its address is
            // replaced by the one resolved above.
            var channel = new ChannelFactory<IIdentityServiceCollector>("Elmerio.Product.IdentityBroker.IdentityServiceCollector", serviceEndpointAddress);
            IIdentityServiceCollector collector = channel.CreateChannel();

            // Create service clients.
            ILoggingEngineClient loggingEngineClient = new LoggingEngineClient(collector);
            ZenmeDor.Auditing.IAuditingEngineClient auditingEngineClient = new ZenmeDor.Auditing.AuditingEngineClient(collector);
            IConnectorStatisticsClient connectorStatisticsClient = new ConnectorStatisticsClient(collector);
            IConnectorEngineClient connectorEngineClient = new ConnectorEngineClient(collector);
            IAdapterEngineClient adapterEngineClient = new AdapterEngineClient(collector);
            IAdapterStatisticsEngineClient adapterStatisticsEngineClient = new AdapterStatisticsEngineClient(collector);
            IConnectorGroupEngineClient connectorGroupEngineClient = new ConnectorGroupEngineClient(collector);
            IAdapterGroupEngineClient adapterGroupEngineClient = new AdapterGroupEngineClient(collector);
            IAlertEngineClient alertEngineClient = new AlertEngineClient(collector);
            IAgentEngineClient agentEngineClient = new AgentEngineClient(collector);
            IPlugInEngineClient plugInEngineClient = new PlugInEngineClient(collector);
            ZenmeDor.Configuration.IConfigurationEngineClient configurationEngineClient = new ZenmeDor.Configuration.ConfigurationEngineClient(collector);
            IStandardPostEngineClient standardPostEngineClient = new StandardPostEngineClient(collector);
            ISecurityEngineClient securityEngineClient = new SecurityEngineClient(collector);
            IChangeTrackingEngineClient changeTrackingEngineClient = new ChangeTrackingEngineClient(collector);

            // All engine clients are built on the same collector channel, so they share one
            // connection.
            return new IdentityServiceClient(collector, loggingEngineClient, auditingEngineClient, connectorStatisticsClient, connectorEngineClient, adapterEngineClient,
                                             adapterStatisticsEngineClient, connectorGroupEngineClient, adapterGroupEngineClient, alertEngineClient, agentEngineClient,
                                             plugInEngineClient, changeTrackingEngineClient, configurationEngineClient, standardPostEngineClient, securityEngineClient);
        }
    }
}

#endif
#endregion

#region IdentityBrokerRenderExtensions.cs

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     Contains extension methods for rendering IdentityBroker specific information.
    /// </summary>
    public static class IdentityBrokerRenderExtensions
    {
        private const string ImgTagName = "img";

        private const string SrcAttributeName = "src";

        private const string ClassAttributeName = "class";

        private const string AutoThumbnailClass = "AutoThumbnail";

        public const string ConnectorImageExtension = ".connector";

        public const string AdapterImageExtension = ".adapter";

        // Represents the separator used for key pairs.
        private const string PairSeparator = "::";

        /// <summary>
        ///     Replaces all space characters contained in the given string with non-breaking space entities.
        /// </summary>
        /// <param name="replacement">The text to replace spaces in.</param>
        /// <returns>The instance of <see cref="System.String" />.</returns>
        public static string ReplaceWhiteSpace(this string replacement)
        {
            // Only the ordinary space character is replaced; tabs and newlines are left as they
            // are, and the text is not HTML encoded.
            return replacement.Replace(" ", "&nbsp;");
        }

        /// <summary>
        /// Converts the given string to a valid CSS name.
        /// </summary>
        /// <param name="unsafeString">The string to convert to a safe CSS name.</param>
        /// <returns>A valid CSS string.</returns>
        public static string SafeCSSName(this string unsafeString)
        {
            // RegEx pattern to match punctuation.
            // Source: http://stackoverflow.com/a/4234413
            Regex WhiteSpaceFixer = new Regex("[!\"#$%&'()\\*\\+,\\./:;<=>\\?@\\[\\\\\\]^`{\\|}~]");

            // Remove all punctuations.
            // Source: http://stackoverflow.com/a/4234413
            return WhiteSpaceFixer.Replace(unsafeString, string.Empty).Replace(" ", "_");
        }

        public static MvcHtmlString FieldDefinitionDropDown(this HtmlHelper htmlHelper,
                                                            string name,
                                                            IEnumerable<EntitySchemaFieldDefinitionFactoryDescription> fields,
                                                            object htmlAttributes,
                                                            string currentFactory = null)
        {
            // Options are grouped by whether the factory type has the MultiFlag bit, giving a
            // "Multiple Values" group and a "Single Values" group.
            return htmlHelper.GroupedDropDownList(name,
                                                  fields.GroupBy(model => model.Type.HasFlag(EntitySchemaFieldDefinitionFactoryDescriptionTypes.MultiFlag)
                                                                          ? "Multiple Values"
                                                                          : "Single Values"),
                                                  key => key,
                                                  factoryDescription => factoryDescription.Name,
                                                  factoryDescription => factoryDescription.DisplayName,
                                                  factoryDescription => currentFactory != null && factoryDescription.Name == currentFactory,
                                                  new RouteValueDictionary(htmlAttributes).ToDictionary(pair => pair.Key, pair => pair.Value.ToString()));
        }

        /// <summary>
        ///     Generates a Dropdown list where the customisation how the select list and its attributes are generated.
        /// </summary>
        /// <param name="htmlHelper">The <see cref="HtmlHelper" /> object to extend.</param>
        /// <param name="selectList">The select list from which to construct the select element.</param>
        /// <param name="htmlAttributes">An object containing name-value pairs that specify the Html attributes.</param>
        /// <returns>An HTML select (drop-down list) element that contains an option element for each item in formFields.</returns>
        /// <remarks>
        ///     The set of select options is generated manually to simplify control over formatting.
        /// </remarks>
        public static MvcHtmlString DropDownListShortName(this HtmlHelper htmlHelper,
                                                          string name,
                                                          IEnumerable<SelectListItem> selectList,
                                                          object htmlAttributes)
        {
            TagBuilder rendering = new TagBuilder("select");
            // A null name leaves the select with no name attribute, so the field is not posted
            // with the form.
            if (name != null) rendering.MergeAttribute("name", name);
            // MergeAttributes does not replace attributes already set, so a name given in
            // htmlAttributes does not override the name argument.
            if (htmlAttributes != null) rendering.MergeAttributes(HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));

            foreach (SelectListItem item in selectList)
            {
                TagBuilder option = new TagBuilder("option");

                // Display data.
                option.MergeAttribute("value", item.Value);
                // The option text is put into InnerHtml without encoding, so item text is emitted
                // as markup.
                option.InnerHtml = item.Text;

                // Selected item.
                if (item.Selected) option.MergeAttribute("selected", "selected");

                // Add option to current
                rendering.InnerHtml += option;
            }

            return new MvcHtmlString(rendering.ToString());
        }

        /// <summary>
        ///     Generates a label element for the given field name with the given text.
        /// </summary>
        /// <param name="htmlHelper">The <see cref="HtmlHelper" /> object to extend.</param>
        /// <param name="labelFor">The name of the field the label is for.</param>
        /// <param name="labelText">The text of the label.</param>
        /// <returns>An HTML label element.</returns>
        public static MvcHtmlString LabelShortName(this HtmlHelper htmlHelper, string labelFor, string labelText)
        {
            TagBuilder rendering = new TagBuilder("label");
            if (labelFor != null) rendering.MergeAttribute("for", labelFor);
            // The label text is added as raw markup, not encoded.
            if (labelText != null) rendering.InnerHtml += labelText;

            return new MvcHtmlString(rendering.ToString());
        }

        /// <summary>
        ///     Generates a hidden input element with the given name, value and attributes.
        /// </summary>
        /// <param name="htmlHelper">The <see cref="HtmlHelper" /> object to extend.</param>
        /// <param name="name">The name of the input.</param>
        /// <param name="value">The value of the input.</param>
        /// <param name="htmlAttributes">An object containing name-value pairs that specify the Html attributes.</param>
        /// <returns>An HTML hidden input element.</returns>
        public static MvcHtmlString HiddenShortName(this HtmlHelper htmlHelper, string name, object value, object htmlAttributes)
        {
            TagBuilder rendering = new TagBuilder("input");
            if (name != null) rendering.MergeAttribute("name", name);
            // A null value leaves out the value attribute entirely instead of writing an empty
            // one.
            if (value != null) rendering.MergeAttribute("value", htmlHelper.FormatValue(value, null));
            // The type is set before the caller's attributes, so a type given in htmlAttributes
            // cannot change the input from hidden.
            rendering.MergeAttribute("type", "hidden");
            if (htmlAttributes != null) rendering.MergeAttributes(HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));

            return new MvcHtmlString(rendering.ToString());
        }

        /// <summary>
        /// For a given percentage, return the equivalent of it from the maximum.
        /// </summary>
        /// <param name="percentage">The percentage, clamped to the range 0 to 1.</param>
        /// <param name="maximum">The maximum.</param>
        /// <returns>The percentage of the maximum.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">maximum</exception>
        public static double PercentageOfMaximum(double percentage, int maximum)
        {
            // Values outside 0 to 1 are clamped here, so only the maximum check in the strict
            // method can still throw; for example 1.5 with a maximum of 200 gives 200.
            double value = Math.Max(0, percentage);

            value = Math.Min(1, value);

            return PercentageOfMaximumStrict(value, maximum);
        }

        /// <summary>
        /// For a given percentage, return the equivalent of it from the maximum.
        /// </summary>
        /// <param name="percentage">The percentage, from 0 to 1.</param>
        /// <param name="maximum">The maximum.</param>
        /// <returns>The percentage of the maximum.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">maximum</exception>
        public static double PercentageOfMaximumStrict(double percentage, int maximum)
        {
            // The strict form rejects values outside 0 to 1 instead of clamping them, for example
            // 0.25 with a maximum of 80 gives 20.
            if (percentage < 0 || percentage > 1) throw new ArgumentOutOfRangeException("percentage");

            // A maximum of zero or less is rejected even when the percentage is valid.
            if (maximum <= 0) throw new ArgumentOutOfRangeException("maximum");

            double result = percentage * maximum;

            // Once both arguments are in range the product already lies between zero and the
            // maximum, so these bounds only guard the range.
            if (result < 0) result = 0;

            if (result > maximum) result = maximum;

            return result;
        }

        public static MvcHtmlString Concat(this MvcHtmlString htmlstring, string concatenatedstring)
        {
            // The appended string is not encoded, so it is output as markup.
            return new MvcHtmlString(htmlstring.ToHtmlString() + concatenatedstring);
        }

        /// <summary>
        /// Gets the string property name for the current model, this is required since translated model names need to be passed to the widget, for translations.
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="helper"></param>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static string GetPropertyName<TValue>(this HtmlHelper helper, Expression<Func<TValue, object>> expression)
        {
            // Check to see if it's the magical "Convert" unary expression that sometimes shows up when working with dynamic models.
            var memberExpression = expression.Body.NodeType == ExpressionType.Convert
                ? (MemberExpression)((UnaryExpression)expression.Body).Operand
                : (MemberExpression)expression.Body;
            // The casts above throw InvalidCastException on a body that is not a member access, so
            // this null check only covers a null operand.
            if (memberExpression == null) throw new ArgumentNullException("expression");
            return memberExpression.Member.Name;
        }

        public static IHtmlString ConnectorImage(this HtmlHelper htmlHelper, Guid connectorId)
        {
            return htmlHelper.PartitionImage(connectorId, ConnectorImageExtension);
        }

        public static IHtmlString ConnectorImage(this HtmlHelper htmlHelper, Guid connectorId, string alt)
        {
            return htmlHelper.PartitionImage(connectorId, ConnectorImageExtension, alt);
        }

        public static IHtmlString ConnectorImage(this HtmlHelper htmlHelper, Guid connectorId, IDictionary<string, string> htmlAttributes)
        {
            return htmlHelper.PartitionImage(connectorId, ConnectorImageExtension, htmlAttributes);
        }

        public static IHtmlString AdapterImage(this HtmlHelper htmlHelper, Guid adapterId)
        {
            return htmlHelper.PartitionImage(adapterId, AdapterImageExtension);
        }

        public static IHtmlString AdapterImage(this HtmlHelper htmlHelper, Guid adapterId, string alt)
        {
            return htmlHelper.PartitionImage(adapterId, AdapterImageExtension, alt);
        }

        public static IHtmlString AdapterImage(this HtmlHelper htmlHelper, Guid adapterId, IDictionary<string, string> htmlAttributes)
        {
            return htmlHelper.PartitionImage(adapterId, AdapterImageExtension, htmlAttributes);
        }

        /// <summary>
        /// Deserializes the specified serialized key dictionary.
        /// </summary>
        /// <param name="serializedKeyDictionary">
        /// The serialized key dictionary.
        /// </param>
        /// <returns>
        /// The certificate attribute pairs read from the string.
        /// </returns>
        public static IEnumerable<CertificateAttributePair> Deserialize(string serializedKeyDictionary)
        {
            IList<CertificateAttributePair> components = new List<CertificateAttributePair>();

            // Null, empty or whitespace-only input gives an empty list, never null and never an
            // exception.
            if (string.IsNullOrWhiteSpace(serializedKeyDictionary))
                return components; // Do not process null or empty strings.

            // Splitting the given string by the key value pair and into key values pairs.
            string[] pairList = serializedKeyDictionary.Split(new[]
            {
                Environment.NewLine
            }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string keyValuePair in pairList)
            {
                // The split is capped at two parts, so only the first separator divides key from
                // value and any later separator stays inside the value, for example
                // "IssuerName::a::b" gives key "IssuerName" and value "a::b".
                string[] splitList = keyValuePair.Split(new[]
                {
                    PairSeparator
                }, 2, StringSplitOptions.None);

                // Skip empty entries
                if (splitList.Length == 0)
                {
                    // Split with at least one input always returns at least one element, so this
                    // branch is never taken; lines left blank between newlines are already removed
                    // by RemoveEmptyEntries.
                    continue;
                }

                string keySplit = splitList[0];

                // A blank key before the separator is rejected instead of skipped, so one bad line
                // makes the whole string fail to read.
                if (string.IsNullOrWhiteSpace(keySplit)) throw new Exception(MappingStringFactoryExtensionsResources.MissingSourceFieldException);

                // A line with no separator at all yields a single part and is reported as a
                // missing target for that key.
                if (splitList.Length == 1) throw new Exception(string.Format(MappingStringFactoryExtensionsResources.MissingTargetFieldException, keySplit));

                string valueSplit = splitList[1];

                // A separator followed only by whitespace counts as a missing target, the same as
                // having no separator.
                if (string.IsNullOrWhiteSpace(valueSplit)) throw new Exception(string.Format(MappingStringFactoryExtensionsResources.MissingTargetFieldException, keySplit));

                // With the split capped at two parts this length is never above two.
                if (splitList.Length > 2) throw new Exception(string.Format(MappingStringFactoryExtensionsResources.SeparatorInFieldException, PairSeparator));

                // Convert the key to the enum value.
                CertificateFindType key = keySplit.ConvertToEnum<CertificateFindType>();

                // Pairs keep the order of the lines and duplicate keys are all kept, since the
                // result is a list and not a dictionary.
                components.Add(new CertificateAttributePair(key, valueSplit));
            }

            return components;
        }

        /// <summary>
        /// Serializes the dictionary to string.
        /// </summary>
        /// <param name="dictionaryToSerialize">
        /// The dictionary to serialize.
        /// </param>
        public static string Serialize(this IEnumerable<CertificateAttributePair> dictionaryToSerialize)
        {
            // Each pair becomes one line of key, separator and value, the layout Deserialize reads
            // back; a value containing a newline would be split into separate lines when read.
            return string.Join(Environment.NewLine,
                               dictionaryToSerialize.Select(pair => pair.Key + PairSeparator + pair.Value));
        }

        /// <summary>
        /// Finds an embedded image resource and draws it.
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="partitionId"></param>
        /// <returns></returns>
        private static IHtmlString PartitionImage(this HtmlHelper htmlHelper, Guid partitionId, string partitionExtension)
        {
            return htmlHelper.PartitionImage(partitionId,
                                             partitionExtension,
                                             new Dictionary<string, string>());
        }

        /// <summary>
        /// Finds an embedded image resource and draws it with the provided alt-text.
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="partitionId"></param>
        /// <param name="alt">The text to show if the image is unavailable.</param>
        /// <returns></returns>
        private static IHtmlString PartitionImage(this HtmlHelper htmlHelper, Guid partitionId, string partitionExtension, string alt)
        {
            return htmlHelper.PartitionImage(partitionId,
                                             partitionExtension,
                                             new Dictionary<string, string>
                                             {
                                                 {
                                                     "alt", alt
                                                 },

                                                 {
                                                     "title", alt
                                                 }
                                             });
        }

        /// <summary>
        /// Finds an embedded image resource and draws it with the given HTML attributes and alt-text.
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="partitionId"></param>
        /// <param name="htmlAttributes">The HTML attributes to apply to the image.</param>
        /// <returns></returns>
        /// <remarks>
        /// If no class attribute is provided then the image will be rendered with the AutoThumbnail class.
        /// </remarks>
        private static IHtmlString PartitionImage(this HtmlHelper htmlHelper,
                                                  Guid partitionId,
                                                  string partitionExtension,
                                                  IDictionary<string, string> htmlAttributes)
        {
            var tagBuilder = new TagBuilder(ImgTagName);

            // The src is the partition identifier in its default Guid text form followed by the
            // extension, for example a connector becomes "<guid>.connector".
            tagBuilder.Attributes.Add(SrcAttributeName, partitionId + partitionExtension);

            // AutoThumbnail is added only when the caller supplies no class attribute, so passing
            // any class replaces it instead of adding to it.
            if (!htmlAttributes.ContainsKey(ClassAttributeName))
            {
                tagBuilder.Attributes.Add(ClassAttributeName, AutoThumbnailClass);
            }

            foreach (KeyValuePair<string, string> attribute in htmlAttributes)
            {
                // Attributes.Add throws on a duplicate key, so the supplied attributes must not
                // include src, and a class is only accepted because the check above skipped the
                // default one.
                tagBuilder.Attributes.Add(attribute.Key, attribute.Value);
            }

            // The tag is rendered self-closing because an img element has no content.
            return new HtmlString(tagBuilder.ToString(TagRenderMode.SelfClosing));
        }
    }
}

#endregion
