/*
 * Serves the MVC pages for an FTP agent, turning the posted view model into an
 * FtpExtendedInformation configuration and back. CreateOrEdit maps each form field onto the
 * configuration and hands it to the base AgentCreateOrEdit. Edit and Display fetch the stored
 * agent through AgentClient and run Populate to fill an FtpAgentViewInformation. Edit must let
 * base.Edit finish first, because only then does it fill the view model held in ViewInformation.
 * Populate never copies stored passwords back to the view; user names are copied only when the
 * matching option is per allocated user.
 */
namespace Elmerio.Connect.Web
{
    #region Namespaces

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Extensions.SiteMap;
    using ZenmeDor;
    using ZenmeDor.Communicator;
    using ZenmeDor.Serialization;
    using ZenmeDor.Web;
    using Elmerio.Product.IdentityBroker;

    #endregion

    /// <summary>
    ///   Represents a ftp agent controller.
    /// </summary>
    [ElmerioPluginController(IdentityBrokerModuleInformation.ModuleName)]
    public class FtpAgentController : AgentControllerBase
    {
        #region Fields

        /// <summary>
        /// Initial address placed in a new agent's form by PopulateView.
        /// </summary>
        private const string DefaultAddress = "ftp://localhost/";
        /// <summary>
        /// Proxy address shown by Populate when the stored configuration has no proxy URI.
        /// </summary>
        private const string DefaultProxyAddress = "tcp://localhost:8080/";

        #endregion

        /// <summary>
        ///   Edits the item with the specified identifier.
        /// </summary>
        /// <param name="editInformation">
        ///   The edit Information.
        /// </param>
        /// <returns>
        ///   An instance of <see cref="ActionResult" />.
        /// </returns>
        /// <exception cref="ElmerioException">
        ///   Occurs when the <see cref="HttpContext" /> is invalid.
        /// </exception>
        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "The disposing is performed by the caller.")]
        public override async Task<ActionResult> Edit(EditAgentInformation editInformation)
        {
            // The base edit runs first; the view model read from ViewInformation below is the one
            // in place once it completes, and the cast throws InvalidCastException if that object
            // is not an FtpAgentViewInformation.
            ActionResult result = await base.Edit(editInformation);
            // The FTP-specific settings live only in the agent's Extended configuration, so they
            // are fetched separately by agent identifier.
            FtpAgentApiInformation agent = await AgentClient.GetFtpAgentAsync(editInformation.AgentId);

            // Populate the Agent with the externded properties stored in the config
            this.Populate(
                agent.Extended,
                (FtpAgentViewInformation) ((IControllerInformation) this).ViewInformation);

            // The result from base.Edit is returned unchanged; Populate only changed the view
            // model it renders.
            return result;
        }

        /// <summary>
        ///   Creates or edits based on the specified agent.
        /// </summary>
        /// <param name="incomingViewInformation">The incoming view Information.</param>
        /// <returns>
        ///   The result of the operation.
        /// </returns>
        [HttpPost]
        [ElmerioAuthorize(ElmerioRoles.Administrator)]
        [ElmerioSiteNode("FtpAgentControllerCreateOrEdit", typeof (IdentityBrokerSiteMapResources), "AgentsIndex")]
        public async Task<ActionResult> CreateOrEdit(FtpAgentViewInformation incomingViewInformation)
        {
            // Every form field is copied onto a fresh configuration, so any field left out here is
            // lost on save. Credential objects are built only when the option is PerAllocatedUser
            // and are otherwise null, which is why Populate reads them only under that same
            // condition. Timeouts are stored as ticks of 100 nanoseconds, so a 30 second timeout
            // becomes 300,000,000.
            FtpExtendedInformation config = new FtpExtendedInformation
            {
                ProxyOptions = incomingViewInformation.ProxyOptions,
                ProxyUri = incomingViewInformation.ProxyUri,
                Uri = incomingViewInformation.Uri,
                CredentialsOptions = incomingViewInformation.CredentialsOptions,
                CustomCredentials =
                    incomingViewInformation.CredentialsOptions == CredentialsOptions.PerAllocatedUser
                        ? new FtpExtendedCredentials
                          {
                              UserName = incomingViewInformation.UserName,
                              Password = incomingViewInformation.Password
                          }
                        : null,
                UseDefaultTimeout = incomingViewInformation.UseDefaultTimeout,
                TimeoutPeriodTicks = incomingViewInformation.Timeout.Ticks,
                Preauthenticate = incomingViewInformation.Preauthenticate,
                ProxyCredentialsOptions = incomingViewInformation.ProxyCredentialsOptions,
                ProxyCustomCredentials =
                    incomingViewInformation.ProxyCredentialsOptions == CredentialsOptions.PerAllocatedUser
                        ? new FtpExtendedCredentials
                          {
                              UserName = incomingViewInformation.ProxyUserName,
                              Password = incomingViewInformation.ProxyPassword
                          }
                        : null,
                EnableSsl = incomingViewInformation.EnableSsl,
                CertificateValidation = new FtpExtendedCertValidation
                {
                    VerificationLevel = incomingViewInformation.IgnoreCertificateErrorsLevel,
                    SubjectName = incomingViewInformation.CertificateSubjectName,
                    IgnoredFlags =
                        incomingViewInformation.AllowedCertificateFlags.GetSingleAllowedCertificateFlags()
                },
                UsePassive = incomingViewInformation.UsePassive,
                UseBinary = incomingViewInformation.UseBinary,
                ReadWriteTimeoutTicks = incomingViewInformation.ReadWriteTimeout.Ticks,
                KeepAlive = incomingViewInformation.KeepAlive
            };

            // The base method persists the configuration for either a new or an existing agent and
            // returns the page result.
            ActionResult result = await this.AgentCreateOrEdit(incomingViewInformation, config);
            return result;
        }

        /// <summary>
        /// Ten minutes (hours, minutes, seconds), used by PopulateView as a new agent's read/write
        /// timeout.
        /// </summary>
        private readonly TimeSpan _DefaultReadWriteTimeout = new TimeSpan(0, 10, 0);

        /// <summary>
        /// Thirty seconds, used for new agents and as the fallback when a stored timeout converts
        /// to no value.
        /// </summary>
        private readonly TimeSpan _DefaultReadTimeout = new TimeSpan(0, 0, 30);

        /// <summary>
        ///   Displays the item specified.
        /// </summary>
        /// <param name="displayInformation">The display information.</param>
        /// <returns>
        ///   The <see cref="ActionResult" />.
        /// </returns>
        [HandleErrorPartialView]
        public override async Task<PartialViewResult> Display(DisplayAgentInformation displayInformation)
        {
            // Display builds its view model from scratch, so it shows only what Populate copies
            // from the stored configuration.
            FtpAgentApiInformation agent = await AgentClient.GetFtpAgentAsync(displayInformation.AgentId);

            FtpAgentViewInformation view = new FtpAgentViewInformation();
            this.Populate(agent.Extended, view);

            // Rendered as a partial view, with errors handled by the HandleErrorPartialView
            // attribute.
            return this.PartialView("Display", view);
        }

        #region Methods

        /// <summary>
        ///   Populates the specified view with default values.
        /// </summary>
        /// <param name="view">
        ///   The view.
        /// </param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void PopulateView(FtpAgentViewInformation view)
        {
            // Default values for a new agent's form: the local FTP address, a 10 minute read/write
            // timeout and a 30 second timeout.
            view.Uri = DefaultAddress;
            view.ReadWriteTimeout = this._DefaultReadWriteTimeout;
            view.Timeout = this._DefaultReadTimeout;
        }

        /// <summary>
        ///   Returns a create or edit view.
        /// </summary>
        /// <param name="view">The view being updated.</param>
        /// <returns>
        ///   The view result.
        /// </returns>
        private ViewResult CreateOrEditView(FtpAgentViewInformation view)
        {
            // Both create and edit render the same CreateOrEdit view.
            return View("CreateOrEdit", view);
        }

        /// <summary>
        ///   Populates the specified view from the agent.
        /// </summary>
        /// <param name="config">The agent.</param>
        /// <param name="view">The view.</param>
        private void Populate(FtpAgentApiInformation config, FtpAgentViewInformation view)
        {
            // Convenience overload that forwards only the agent's Extended configuration.
            this.Populate(config.Extended, view);
        }

        /// <summary>
        ///   Returns a create or edit view for an edit.
        /// </summary>
        /// <param name="view">The view being updated.</param>
        /// <returns>
        ///   The view result.
        /// </returns>
        private ViewResult EditView(FtpAgentViewInformation view)
        {
            // Editing renders the same CreateOrEdit view used for creating.
            return View("CreateOrEdit", view);
        }

        /// <summary>
        ///   Populates the specified configuration.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="view">The view.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void Populate(FtpExtendedInformation config, FtpAgentViewInformation view)
        {
            // Reverses the mapping in CreateOrEdit; a field added there needs a matching line here
            // to survive an edit.
            view.CredentialsOptions = config.CredentialsOptions;
            view.EnableSsl = config.EnableSsl;
            // Dereferenced without a null check, relying on CreateOrEdit always storing a
            // CertificateValidation object.
            FtpExtendedCertValidation x509CertificateValidation = config.CertificateValidation;
            view.IgnoreCertificateErrorsLevel = x509CertificateValidation.VerificationLevel;
            view.CertificateSubjectName = x509CertificateValidation.SubjectName;
            // Turns the single stored flags value back into the view's multiple-flag form, the
            // reverse of GetSingleAllowedCertificateFlags in CreateOrEdit; the two must stay
            // symmetric for an edit to round-trip.
            view.AllowedCertificateFlags =
                CertificateExtensions.GetMultipleAllowedCertificateFlags(x509CertificateValidation.IgnoredFlags);
            view.KeepAlive = config.KeepAlive;
            view.Preauthenticate = config.Preauthenticate;
            view.ProxyCredentialsOptions = config.ProxyCredentialsOptions;
            view.ProxyOptions = config.ProxyOptions;
            view.ProxyUri = config.ProxyUri ?? DefaultProxyAddress;
            view.ReadWriteTimeout = config.ReadWriteTimeoutTicks.TicksToTimeSpan();
            // If the stored ticks convert to no value, the 30 second default is shown.
            view.Timeout = config.TimeoutPeriodTicks.TicksToTimeSpan() ?? this._DefaultReadTimeout;
            view.Uri = config.Uri;
            view.UseBinary = config.UseBinary;
            view.UseDefaultTimeout = config.UseDefaultTimeout;
            view.UsePassive = config.UsePassive;
            // Custom credentials exist only for PerAllocatedUser, because CreateOrEdit stores null
            // otherwise.
            if (view.CredentialsOptions == CredentialsOptions.PerAllocatedUser)
            {
                FtpExtendedCredentials credentials = config.CustomCredentials;

                view.UserName = credentials.UserName;
                // The stored password is not sent back to the browser; the field is left blank.
                view.Password = string.Empty;
            }

            // Proxy credentials are read only when a custom proxy is chosen and per-user proxy
            // credentials are set; the proxy password is blanked the same way.
            if (view.ProxyOptions == ProxyOptions.Custom)
            {
                if (view.ProxyCredentialsOptions == CredentialsOptions.PerAllocatedUser)
                {
                    FtpExtendedCredentials proxyCredentials = config.ProxyCustomCredentials;

                    view.ProxyUserName = proxyCredentials.UserName;
                    view.ProxyPassword = string.Empty;
                }
            }
        }

        #endregion
    }
}
