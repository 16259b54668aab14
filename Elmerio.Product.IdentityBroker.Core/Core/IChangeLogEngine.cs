namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The change log.</summary>
    public interface IChangeLogEngine
    {
        /// <summary>A view of the change log.</summary>
        IChangeLogContext CreateComponent(ChangeLogContextFactoryInformation factoryInformation);
    }
}
