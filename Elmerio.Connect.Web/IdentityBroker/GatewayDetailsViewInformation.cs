namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// The details every gateway has, as its editor shows them.
    /// </summary>
    public class GatewayDetailsViewInformation
    {
        /// <summary>Gets or sets the gateway id.</summary>
        public Guid Id { get; set; }

        /// <summary>Gets or sets the gateway type (factory name).</summary>
        public string Type { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the comment.</summary>
        public string Comment { get; set; }

        /// <summary>Gets or sets a value indicating whether an existing gateway is edited.</summary>
        public bool EditMode { get; set; }
    }
}
