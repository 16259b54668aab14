/*
 * Passes the base class the message service and the group engine's singleton plug-in key, the same
 * key the engine uses to fetch its configuration.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class GroupEngineConfigurationChangedExecutor : ConfigurationChangedExecutorBase
    {
        #region Public constructor(s)

        public GroupEngineConfigurationChangedExecutor(INotificationMessageService messageService)
            : base(messageService, SingletonBase<GroupEnginePlugInKey, GroupEnginePlugInKey>.Instance) { }

        #endregion
    }
}
