namespace Elmerio.EventBroker.Web
{
    using System.ComponentModel.DataAnnotations;

    using Product.EventBroker;

    /// <summary>
    /// Defines the PowerShellFunctionPlugInConfigurationViewInformation class.
    /// </summary>
    public class PowerShellFunctionPlugInConfigurationViewInformation : PowerShellPlugInConfigurationViewInformation
    {
        /// <summary>
        /// Initializes a new instance of the PowerShellFunctionPlugInConfigurationViewInformation class.
        /// </summary>
        public PowerShellFunctionPlugInConfigurationViewInformation()
        {
            // Runs after the base constructor's assignment, so this name wins. It must equal the
            // adapter's fallback and the KnownPlugInOperationViewNamesDictionary key.
            PlugInName = "Elmerio.EventBroker.PlugIn.PowerShellFunction";
        }

        /// <summary>
        /// Gets or sets the FunctionName.
        /// </summary>
        [Required]
        public string FunctionName { get; set; }

        /// <summary>
        /// Gets or sets the Powershell parameters.
        /// </summary>
        [PowerShellParameters(ErrorMessageResourceType = typeof(PowerShellPlugInResources), ErrorMessageResourceName = "PowerShellParametersErrorMessage")]
        public string Parameters { get; set; }
    }
}
