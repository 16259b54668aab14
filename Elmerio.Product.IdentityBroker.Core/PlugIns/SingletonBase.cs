using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A single shared instance of <typeparamref name="T"/>: the name the Identity Broker parts use for
    /// <see cref="SingleTypeSingletonBase{TType}"/>, so that a plug-in key's instance is the one its own base holds.
    /// </summary>
    public abstract class SingletonBase<T> : SingleTypeSingletonBase<T>
    {
    }
}
