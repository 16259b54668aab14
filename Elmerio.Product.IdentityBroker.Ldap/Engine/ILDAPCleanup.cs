using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The periodic clean-up message of the engine.</summary>
    public interface ILDAPCleanup : INotificationMessage
    {
    }
}
