using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// All behaviour comes from the base class. This type only ties the message service to the
    /// operation engine plug-in key, so configuration-change notices for that key reach the engine.
    /// </summary>
    public class OperationEngineConfigurationChangedExecutor : ConfigurationChangedExecutorBase
    {
        #region Constructors (1)

        /// <summary>
        ///   Initializes a new instance of the <see cref="OperationEngineConfigurationChangedExecutor" /> class.
        /// </summary>
        /// <param name="messageService">The notification message service.</param>
        public OperationEngineConfigurationChangedExecutor(INotificationMessageService messageService)
            : base(
                messageService, OperationEnginePlugInKey.Instance)
        {
        }

        #endregion Constructors
    }
}
