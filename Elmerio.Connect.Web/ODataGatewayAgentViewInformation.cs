namespace Elmerio.Connect.Web
{
    #region Namespaces

    using System.ComponentModel.DataAnnotations;
    using ZenmeDor;
    using ZenmeDor.Api;
    using ZenmeDor.Web;
    using Elmerio.IdentityBroker.Gateway.Api;

    #endregion

    /// <summary>
    /// Represents an OData gateway agent view.
    /// </summary>
    public class ODataGatewayAgentViewInformation : IGatewayViewInformation
    {
        #region Properties

        /// <summary>
        /// Gets or sets the core details.
        /// </summary>
        public GatewayDetailsViewInformation GatewayDetails { get; set; }

        /// <summary>
        /// Gets or sets the edit mode.
        /// </summary>
        public bool EditMode { get; set; }

        /// <summary>
        /// Gets or sets the Address.
        /// </summary>
        [Required]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the authentication type.
        /// </summary>
        [Required]
        public ElmerioAuthenticationType AuthenticationType { get; set; }

        /// <summary>
        /// Gets or sets the tenant.
        /// </summary>
        [RequiredIfEquals("AuthenticationType", ElmerioAuthenticationType.ADFS)]
        public string Tenant { get; set; }

        /// <summary>
        /// Gets or sets the audience.
        /// </summary>
        [RequiredIfEquals("AuthenticationType", ElmerioAuthenticationType.ADFS)]
        public string Audience { get; set; }

        #endregion
    }
}
