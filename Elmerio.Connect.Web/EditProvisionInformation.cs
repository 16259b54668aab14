namespace Elmerio.Connect.Web
{
    using System;
    using Elmerio.Product.Plus;

    /// <summary>
    /// Defines the core information needed to display the edit view.
    /// </summary>
    public class EditProvisionInformation
    {
        /// <summary>
        /// Gets or sets the Link Id.
        /// </summary>
        public Guid LinkId { get; set; }

        /// <summary>
        /// Gets or sets the Provision Id.
        /// </summary>
        public Guid ProvisionId { get; set; }

        /// <summary>
        /// Gets or sets teh previous provision id.
        /// </summary>
        public Guid PreviousProvisionId { get; set; }

        /// <summary>
        /// Gets or sets the IsInComing.
        /// </summary>
        public bool IsInComing { get; set; }

        /// <summary>
        /// Gets or sets the ProvisioningStep
        /// </summary>
        public ProvisioningStep ProvisioningStep { get; set; }
    }
}
