using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>What a branded engine plug-in is made from.</summary>
    public interface IElmerioEnginePlugInFactoryInformation<out TBranding> : IDependencyPlugInFactoryInformation<IElmerioEnginePlugInKey, IElmerioEnginePlugIn>
    {
        /// <summary>The engine's own scheduler.</summary>
        IScheduleComposite InternalScheduler { get; }

        /// <summary>The message service.</summary>
        IAsyncNotificationMessageService MessageService { get; }

        /// <summary>The branding.</summary>
        TBranding Branding { get; }
    }
}
