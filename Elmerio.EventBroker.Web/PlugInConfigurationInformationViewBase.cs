using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// The fields every plug-in operation form posts. Concrete, so the operation form binds to it
    /// first and is then dispatched on <see cref="PlugInName"/>.
    /// </summary>
    public class PlugInConfigurationInformationViewBase : IPlugInConfigurationInformationViewBase
    {
        /// <summary>
        /// Gets or sets the operation list the operation belongs to.
        /// </summary>
        public Guid OperationListId { get; set; }

        /// <summary>
        /// Gets or sets the operation's id.
        /// </summary>
        public Guid OperationId { get; set; }

        /// <summary>
        /// Gets or sets the operation the new one is placed next to or under.
        /// </summary>
        public Guid ParentOperationId { get; set; }

        /// <summary>
        /// Gets or sets where the operation is placed in the tree.
        /// </summary>
        public OperationTreeItemType OperationTreeItemType { get; set; }

        /// <summary>
        /// Gets or sets the name of the plug-in the form configures.
        /// </summary>
        public string PlugInName { get; set; }

        /// <summary>
        /// Gets or sets how often a failed run is retried.
        /// </summary>
        [Required]
        public int Retries { get; set; }

        /// <summary>
        /// Gets or sets the wait between retries.
        /// </summary>
        [Required]
        public TimeSpan RetryWait { get; set; }

        /// <summary>
        /// Gets or sets whether the form edits an existing operation.
        /// </summary>
        public bool EditMode { get; set; }
    }
}
