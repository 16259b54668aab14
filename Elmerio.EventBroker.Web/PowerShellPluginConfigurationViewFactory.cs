namespace Elmerio.EventBroker.Web
{
    using PlugIn = Product.EventBroker;
    using Core = ZenmeDor;

    /// <summary>
    /// Defines the PowerShellPluginConfigurationViewFactory class.
    /// <remarks>Use this factory to render the view to create a PowerShell plugin operation.</remarks>
    /// </summary>
    public class PowerShellPluginConfigurationViewFactory
        : PlugIn.PowerShellAttributeBase,
          Core.IPlugInFactory<PowerShellPlugInConfigurationViewInformation, PlugIn.IOperationConfigurationInformation>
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
        public PowerShellPlugInConfigurationViewInformation CreateComponent(PlugIn.IOperationConfigurationInformation factoryInformation)
        {
            // A fresh configuration factory is made per call; only Path is read from the XML.
            var powershellConfigurationFactory = new PlugIn.PowerShellConfigurationFactory();
            var powershellConfiguration = powershellConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            // Mirrors the adapter: the path comes from XML, and everything else comes from the
            // operation record, including SuccessAction and FailureAction.
            return new PowerShellPlugInConfigurationViewInformation
                {
                    OperationId = factoryInformation.OperationId,
                    PowerShellPath = powershellConfiguration.Path,
                    PlugInName = factoryInformation.PlugInName,
                    SuccessAction = factoryInformation.SuccessAction,
                    FailureAction = factoryInformation.FailureAction,
                    Retries = factoryInformation.Retries,
                    RetryWait = factoryInformation.RetryWait
                };
        }
    }
}
