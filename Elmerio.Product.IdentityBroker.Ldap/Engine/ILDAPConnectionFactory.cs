namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Creates client connections.</summary>
    public interface ILDAPConnectionFactory
    {
        /// <summary>Creates the connection.</summary>
        ILDAPConnection CreateComponent(ILDAPConnectionFactoryInformation factoryInformation);
    }
}
