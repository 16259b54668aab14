namespace Elmerio.Connect.Web
{
    using System;
    using Elmerio.Product.Plus;

    /// <summary>
    /// Defines the core information needed to create a new Provision Configuration.
    /// </summary>
    public class CreateProvisionInformation
    {
        /// <summary>
        /// Gets or sets the id of the Link associated with teh Provision.
        /// </summary>
        public Guid LinkId { get; set; }

        /// <summary>
        /// Gets or sets the id of the previous provision (other than the calculate provision) in the pipeline.
        /// </summary>
        public Guid PreviousProvisionId { get; set; }

        /// <summary>
        /// Gets or sets the type of Provision.
        /// </summary>
        public string ProvisionType { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether the Provision is processes incoming Link data.
        /// </summary>
        public bool IsIncoming { get; set; }

        /// <summary>
        /// Gets or sets teh ProvisioningStep
        /// </summary>
        public ProvisioningStep ProvisioningStep { get; set; }
    }
}
