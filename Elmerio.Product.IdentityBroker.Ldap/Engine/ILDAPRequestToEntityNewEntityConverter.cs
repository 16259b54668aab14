using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Builds a new entity from a request.</summary>
    public interface ILDAPRequestToEntityNewEntityConverter<in TRequest> : IValueAdapter<IAdapterEntity, TRequest>
    {
    }
}
