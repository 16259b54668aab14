using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An adapter reflected changed entities into the store.</summary>
    public interface IAdapterReflectChangedEntitiesCompletedEvent : INotificationMessage
    {
        /// <summary>What the reflection changed.</summary>
        IReflectChangesReport Report { get; }
    }
}
