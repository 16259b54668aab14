namespace Elmerio.EventBroker.Web
{
    using System.ComponentModel.DataAnnotations;

    using Product.EventBroker;

    /// <summary>
    /// PowerShellPluginConfigurationViewInformation.
    /// </summary>
    public class PowerShellPlugInConfigurationViewInformation : StandardPlugInConfigurationInformationViewBase
    {
        /// <summary>
        /// Initializes a new instance of the PowerShellPlugInConfigurationViewInformation class.
        /// </summary>
        public PowerShellPlugInConfigurationViewInformation()
        {
            // Base constructor default; PowerShellFunctionPlugInConfigurationViewInformation's
            // constructor runs after this one and replaces it, so derived views keep their own
            // name.
            PlugInName = "Elmerio.EventBroker.PlugIn.PowerShell";
        }

        /// <summary>
        /// Gets or sets the PowerShellPath.
        /// </summary>
        [Required]
        [ValidFile(
            ErrorMessageResourceType = typeof(OperationResources),
            ErrorMessageResourceName = "InvalidFilePathErrorMessage")]
        public string PowerShellPath { get; set; }
    }
}
