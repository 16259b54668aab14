/*
 * Requires an OperationAction both for when an operation succeeds and for when it fails.
 */
using System.ComponentModel.DataAnnotations;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public interface IStandardPlugInConfigurationViewInformationBase
    {
        [Required]
        OperationAction SuccessAction { get; set; }

        [Required]
        OperationAction FailureAction { get; set; }
    }
}
