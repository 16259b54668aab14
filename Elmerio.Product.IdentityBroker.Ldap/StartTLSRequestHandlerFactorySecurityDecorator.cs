/*
 * Wraps another LDAP request-handler factory so that every handler it creates sits inside a
 * StartTLSRequestHandlerSecurityDecorator. Each wrapper gets the security engine given here, plus
 * the adapter engine and connection from that call's factory information. Notification factories
 * come from the wrapped factory unchanged.
 */
#region Using Directives

using Elmerio.Product.IdentityBroker.RequestHandlers;

#endregion

namespace Elmerio.Product.IdentityBroker
{
  public class StartTLSRequestHandlerFactorySecurityDecorator : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
  {
    private readonly ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> _DecoratedFactory;

    private readonly ISecurityEngine _SecurityEngine;

    public StartTLSRequestHandlerFactorySecurityDecorator(ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> decoratedFactory, ISecurityEngine securityEngine)
    {
      _DecoratedFactory = decoratedFactory;
      _SecurityEngine = securityEngine;
    }

    #region Implementation of IPlugInFactory<out ILDAPRequestHandler,in IRequestHandlerFactoryInformation>

    public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
    {
      // The inner handler is created first and passed in, so its reports and access responses stay
      // reachable through the wrapper.
      return new StartTLSRequestHandlerSecurityDecorator(_DecoratedFactory.CreateComponent(factoryInformation), _SecurityEngine, factoryInformation.AdapterEngine,
        factoryInformation.Connection);
    }

    public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
    {
      return _DecoratedFactory.CreateNotificationFactory(message, factoryInformation);
    }

    #endregion
  }
}
