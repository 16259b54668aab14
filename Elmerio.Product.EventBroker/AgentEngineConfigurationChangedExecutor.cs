using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Binds configuration-change broadcasts to the agent engine plug-in key, so the stored
    /// configuration is sent under that key.
    /// </summary>
    public class AgentEngineConfigurationChangedExecutor : ConfigurationChangedExecutorBase
    {
        /// <summary>
        ///   Constructor. Constructs an instance of the <see cref = "AgentEngineConfigurationChangedExecutor" />.
        /// </summary>
        /// <param name = "messageService">The message service used to dispatch notifications will register the configuration.</param>
        public AgentEngineConfigurationChangedExecutor(INotificationMessageService messageService)
            : base(messageService, SingletonBase<AgentEnginePlugInKey, AgentEnginePlugInKey>.Instance)
        {
        }
    }
}
