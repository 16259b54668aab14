namespace Elmerio.EventBroker.Web
{
    using Product.EventBroker;

    /// <summary>
    /// A set of extension methods to add PlugIn base attributes to a OperationConfigurationInformation.
    /// </summary>
    public static class PlugInConfigurationViewExtensions
    {
        /// <summary>
        /// Add PlugIn base attributes to configuration information from view.
        /// </summary>
        /// <param name="operationConfigurationInformation">OperationConfigurationInformation.</param>
        /// <param name="plugInConfigurationInformationView">StandardPlugInConfigurationInformationView.</param>
        public static void AddPlugInBaseAttributesToConfiguration(
            this OperationConfigurationInformation operationConfigurationInformation,
            StandardPlugInConfigurationInformationViewBase plugInConfigurationInformationView)
        {
            // Full operations copy all four base settings. The overload is chosen by the static
            // type of the configuration, so a CheckOperationConfigurationInformation variable
            // reaches the overload below instead.
            operationConfigurationInformation.Retries = plugInConfigurationInformationView.Retries;
            operationConfigurationInformation.RetryWait = plugInConfigurationInformationView.RetryWait;
            operationConfigurationInformation.SuccessAction = plugInConfigurationInformationView.SuccessAction;
            operationConfigurationInformation.FailureAction = plugInConfigurationInformationView.FailureAction;
        }

        /// <summary>
        /// Add PlugIn base attributes to configuration information from view.
        /// </summary>
        /// <param name="operationConfigurationInformation">CheckOperationConfigurationInformation.</param>
        /// <param name="plugInConfigurationInformationView">PlugInConfigurationInformationView.</param>
        public static void AddPlugInBaseAttributesToConfiguration(
            this CheckOperationConfigurationInformation operationConfigurationInformation,
            PlugInConfigurationInformationViewBase plugInConfigurationInformationView)
        {
            // Check operations take only Retries and RetryWait; no success or failure action is
            // read from the view or written here.
            operationConfigurationInformation.Retries = plugInConfigurationInformationView.Retries;
            operationConfigurationInformation.RetryWait = plugInConfigurationInformationView.RetryWait;
        }
    }
}
