namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;

    /// <summary>
    /// Configuration changed executor for the LoggingEngine.
    /// </summary>
    public class LoggingEngineConfigurationChangedExecutor : ConfigurationChangedExecutorBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggingEngineConfigurationChangedExecutor"/> class, using the specified <paramref name="messageService"/>.
        /// </summary>
        /// <param name="messageService">The message service.</param>
        public LoggingEngineConfigurationChangedExecutor(INotificationMessageService messageService)
            : base(messageService, SingletonBase<LoggingEnginePlugInKey, LoggingEnginePlugInKey>.Instance)
        {
        }

        #endregion
    }
}
