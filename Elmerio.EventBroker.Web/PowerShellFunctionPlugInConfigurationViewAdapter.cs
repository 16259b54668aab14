/*
 * Turns the PowerShell function form back into a stored operation, the reverse of
 * PowerShellFunctionPluginConfigurationViewFactory. Transform parses the parameters text into a
 * dictionary and stores it, with the script path and function name, in a
 * PowerShellFunctionConfiguration. It writes that to XML and wraps it in an
 * OperationConfigurationInformation that carries the retry and success/failure settings. No agent
 * is recorded for this plug-in.
 */
namespace Elmerio.EventBroker.Web
{
    using ZenmeDor;
    using Product.EventBroker;

    /// <summary>
    /// Adapter to convert a PowerShellFunctionPlugInConfigurationViewInformation object to a OperationConfigurationInformation.
    /// </summary>
    public class PowerShellFunctionPlugInConfigurationViewAdapter
        : PowerShellAttributeBase,
          IValueAdapter<IOperationConfigurationInformation, PowerShellFunctionPlugInConfigurationViewInformation>
    {
        /// <summary>
        /// PowerShellFunctionConfigurationToXmlAdapter.
        /// </summary>
        readonly
            PowerShellFunctionConfigurationToXmlAdapter
            _PowerShellFunctionConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the PowerShellFunctionPlugInConfigurationViewAdapter class.
        /// </summary>
        public PowerShellFunctionPlugInConfigurationViewAdapter()
        {
            _PowerShellFunctionConfigurationToXmlAdapter =
                new PowerShellFunctionConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Transform an instance of a PowerShellFunctionPlugInConfigurationViewInformation object to a OperationConfigurationInformation.
        /// </summary>
        /// <param name="sourceValue">PowerShellFunctionPlugInConfigurationViewInformation.</param>
        /// <returns>OperationConfigurationInformation.</returns>
        public IOperationConfigurationInformation Transform(PowerShellFunctionPlugInConfigurationViewInformation sourceValue)
        {
            // The view holds parameters as one string, and the view factory turns the dictionary
            // back into text with GetPowerShellParametersString, so both helpers must agree on the
            // format.
            var powershellParameterList = PowerShellExtensions.GetPowerShellParametersDictionary(sourceValue.Parameters);

            var powershellConfiguration = new PowerShellFunctionConfiguration
                {
                    Path = sourceValue.PowerShellPath,
                    FunctionName = sourceValue.FunctionName,
                    Parameters = powershellParameterList
                };

            var xmlElement = _PowerShellFunctionConfigurationToXmlAdapter.Transform(powershellConfiguration);

            // A null PlugInName falls back to the PowerShellFunction key in
            // KnownPlugInOperationViewNamesDictionary.
            var operationConfigurationInformation = new OperationConfigurationInformation(
                sourceValue.OperationListId,
                sourceValue.OperationId,
                sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.PowerShellFunction",
                xmlElement);

            // This picks the overload for OperationConfigurationInformation, which copies
            // SuccessAction and FailureAction as well as the retry settings.
            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);

            return operationConfigurationInformation;
        }
    }
}
