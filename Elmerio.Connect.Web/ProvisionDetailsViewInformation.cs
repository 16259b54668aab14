namespace Elmerio.Connect.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Linq;
    using Elmerio.Product.Plus;

    /// <summary>
    /// Defines the view information for a Provision.
    /// </summary>
    public class ProvisionDetailsViewInformation
    {
        /// <summary>
        /// Gets or sets the Link Id.
        /// </summary>
        [Required]
        public Guid LinkId { get; set; }

        /// <summary>
        /// Gets or sets the Provision Id.
        /// </summary>
        [Required]
        public Guid ProvisionId { get; set; }

        /// <summary>
        /// Name of the registered provisioning factory, required so the step can be matched to a
        /// factory. It matches on the same name the site map title lookups compare against, so a
        /// changed or unregistered type breaks the title lookup.
        /// </summary>
        [Required]
        public String ProvisionType { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether the Provision is enabled.
        /// </summary>
        public Boolean Enabled { get; set; }

        /// <summary>
        /// Gets or sets the Provision's RunType.
        /// </summary>
        [Required]
        public ProvisioningTaskRunType RunType { get; set; }

        /// <summary>
        /// Gets or sets the number of retries.
        /// </summary>
        [Required]
        [Range(0, 100)]
        public Int32 Retries { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to abort the Export upon failure.
        /// </summary>
        [Required]
        public Boolean AbortProvisionOnFail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether teh Provision will run Asynchronously.
        /// </summary>
        [Required]
        public Boolean RunAsync { get; set; }

        /// <summary>
        /// Gets or sets the previous provision's id.
        /// </summary>
        [Required]
        public Guid PreviousProvisionId { get; set; }

        /// <summary>
        /// Gets or sets indicating whether teh Provision is for incoming.
        /// </summary>
        [Required]
        public Boolean IsIncoming { get; set; }

        /// <summary>
        /// Gets or sets the provisioning step for the Provision.
        /// </summary>
        [Required]
        public ProvisioningStep ProvisioningStep { get; set; }

        /// <summary>
        /// Gets or sets the Provision's extended information configuration.
        /// </summary>
        public XElement Extended { get; set; }
    }
}
