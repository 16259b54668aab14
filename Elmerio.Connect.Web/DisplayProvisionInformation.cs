namespace Elmerio.Connect.Web
{
    using System;
    using System.Xml.Linq;
    using Elmerio.Product.Plus;

    /// <summary>
    /// Defines the information needed for the provision display partial.
    /// </summary>
    public class DisplayProvisionInformation
    {
        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        public String Area { get; set; }

        /// <summary>
        /// Gets or sets the Id of the Link.
        /// </summary>
        public Guid LinkId { get; set; }

        /// <summary>
        /// Gets or sets the Id of the Provision.
        /// </summary>
        public Guid ProvisionId { get; set; }

        /// <summary>
        /// Gets or sets teh Id of the previous provision.
        /// </summary>
        public Guid PreviousProvisionId { get; set; }

        /// <summary>
        /// Gets or sets the display name of the Provision.
        /// </summary>
        public String ProvisionName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether teh Provision is enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets how the Provision's run is initiated.
        /// </summary>
        public ProvisioningTaskRunType RunType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Provision is for incoming.
        /// </summary>
        public bool IsInComing { get; set; }

        /// <summary>
        /// Gets or sets the ProvisioningStep
        /// </summary>
        public ProvisioningStep ProvisioningStep { get; set; }

        /// <summary>
        /// Gets or sets the number of re-try attempts.
        /// </summary>
        public Int32 Retries { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to abort export if the Provision fails.
        /// </summary>
        public Boolean AbortProvisionOnFail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether teh Provision runs asynchronously from the main export.
        /// </summary>
        public Boolean RunAsync { get; set; }

        /// <summary>
        /// Gets or sets the Provision's extended details.
        /// </summary>
        public XElement Extended { get; set; }
    }
}
