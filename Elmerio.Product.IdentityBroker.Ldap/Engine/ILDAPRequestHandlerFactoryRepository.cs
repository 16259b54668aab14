namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The handler factories by request type.</summary>
    public interface ILDAPRequestHandlerFactoryRepository
    {
        /// <summary>The factory of a request type; throws when there is none.</summary>
        ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> GetValue(LogicalRequestType requestType);

        /// <summary>The factory of a request type, when there is one.</summary>
        bool TryGetValue(LogicalRequestType requestType, out ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> factory);
    }
}
