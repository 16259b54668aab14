namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Builds a changed entity from a request and the stored entity.</summary>
    public interface ILDAPRequestToEntityFromEntityConverter<in TRequest>
    {
        /// <summary>The changed copy of the entity.</summary>
        IAdapterEntity Transform(TRequest request, IAdapterEntity origEntity);
    }
}
