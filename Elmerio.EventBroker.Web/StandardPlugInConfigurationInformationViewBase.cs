using System.ComponentModel.DataAnnotations;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// The form fields of an operation in the list's tree: the base fields plus what the list does
    /// after the operation succeeds or fails.
    /// </summary>
    public abstract class StandardPlugInConfigurationInformationViewBase : PlugInConfigurationInformationViewBase, IStandardPlugInConfigurationViewInformationBase
    {
        /// <summary>
        /// Gets or sets what runs after the operation succeeds.
        /// </summary>
        [Required]
        public OperationAction SuccessAction { get; set; }

        /// <summary>
        /// Gets or sets what runs after the operation fails.
        /// </summary>
        [Required]
        public OperationAction FailureAction { get; set; }
    }
}
