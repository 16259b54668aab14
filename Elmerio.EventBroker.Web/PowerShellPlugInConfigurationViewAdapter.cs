namespace Elmerio.EventBroker.Web
{
    using ZenmeDor;
    using Product.EventBroker;

    /// <summary>
    /// Adapter to convert a PowershellPluginConfigurationView object to a OperationConfigurationInformation.
    /// </summary>
    public class PowerShellPlugInConfigurationViewAdapter
        : PowerShellAttributeBase,
          IValueAdapter<IOperationConfigurationInformation, PowerShellPlugInConfigurationViewInformation>
    {
        /// <summary>
        /// PowerShellConfigurationToXmlAdapter.
        /// </summary>
        readonly
            PowerShellConfigurationToXmlAdapter
            _PowerShellConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the PowerShellPlugInConfigurationViewAdapter class.
        /// </summary>
        public PowerShellPlugInConfigurationViewAdapter()
        {
            _PowerShellConfigurationToXmlAdapter =
                new PowerShellConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Transform an instance of a PowershellPluginConfigurationView object to a OperationConfigurationInformation.
        /// </summary>
        /// <param name="sourceValue">PowershellPluginConfigurationView.</param>
        /// <returns>OperationConfigurationInformation.</returns>
        public IOperationConfigurationInformation Transform(PowerShellPlugInConfigurationViewInformation sourceValue)
        {
            // Only the script path is stored in the plug-in XML.
            var powershellConfiguration = new PowerShellConfiguration
                {
                    Path = sourceValue.PowerShellPath
                };

            var xmlElement = _PowerShellConfigurationToXmlAdapter.Transform(powershellConfiguration);

            // The fallback must equal the view constructor's default and the
            // KnownPlugInOperationViewNamesDictionary key.
            var operationConfigurationInformation = new OperationConfigurationInformation(
                sourceValue.OperationListId,
                sourceValue.OperationId,
                sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.PowerShell",
                xmlElement);

            // Binds to the OperationConfigurationInformation overload, so SuccessAction and
            // FailureAction are copied along with retries; no agent is recorded.
            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);

            return operationConfigurationInformation;
        }
    }
}
