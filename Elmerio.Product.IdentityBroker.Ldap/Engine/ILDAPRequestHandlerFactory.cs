namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Creates handlers and their notification factories.</summary>
    public interface ILDAPRequestHandlerFactory<in TInformation>
    {
        /// <summary>Creates the handler.</summary>
        ILDAPRequestHandler CreateComponent(TInformation factoryInformation);

        /// <summary>Creates the notification factory of one request.</summary>
        ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, TInformation factoryInformation);
    }
}
