namespace Elmerio.EventBroker.Web
{
    using PlugIn = Product.EventBroker;
    using Core = ZenmeDor;

    /// <summary>
    /// Defines the PowerShellFunctionPluginConfigurationViewFactory class.
    /// <remarks>Use this factory to render a view to select an existing PowerShell function or create a new function based on a PowerShell plugin definition.</remarks>
    /// </summary>
    public class PowerShellFunctionPluginConfigurationViewFactory
        : PlugIn.PowerShellAttributeBase,
          Core.IPlugInFactory<PowerShellFunctionPlugInConfigurationViewInformation, PlugIn.IOperationConfigurationInformation>
    {
        /// <summary>
        /// Implementation of the IPlug-in factory interface.
        /// This method uses a Elmerio supplied configuration factory
        /// to convert the staged XML configuration into a Elmerio
        /// configuration class. It then matches the Configuration class
        /// to a view information class which is based upon the ECMA standard
        /// configuration pages.
        /// </summary>
        /// <param name="factoryInformation">Configuration information.</param>
        /// <returns>Configuration view information.</returns>
        public PowerShellFunctionPlugInConfigurationViewInformation CreateComponent(PlugIn.IOperationConfigurationInformation factoryInformation)
        {
            // A fresh configuration factory is made per call; nothing is kept between calls.
            var powershellConfigurationFactory = new PlugIn.PowerShellFunctionConfigurationFactory();
            // Reads back Path, FunctionName and the parameters dictionary written by
            // PowerShellFunctionPlugInConfigurationViewAdapter.
            var powershellConfiguration = powershellConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            // Unwrap the parameters dictionary
            var powershellParametersString = PlugIn.PowerShellExtensions.GetPowerShellParametersString(powershellConfiguration.Parameters);

            // SuccessAction and FailureAction are carried because this is a full operation, not a
            // check; OperationListId is not set here.
            return new PowerShellFunctionPlugInConfigurationViewInformation
                {
                    OperationId = factoryInformation.OperationId,
                    PowerShellPath = powershellConfiguration.Path,
                    FunctionName = powershellConfiguration.FunctionName,
                    Parameters = powershellParametersString,
                    PlugInName = factoryInformation.PlugInName,
                    SuccessAction = factoryInformation.SuccessAction,
                    FailureAction = factoryInformation.FailureAction,
                    Retries = factoryInformation.Retries,
                    RetryWait = factoryInformation.RetryWait
                };
        }
    }
}
