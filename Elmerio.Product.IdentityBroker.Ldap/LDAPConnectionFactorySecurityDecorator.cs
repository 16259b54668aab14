/*
 * Decorates another connection factory. Each CreateComponent call first has the wrapped factory
 * build the connection, then wraps it in LDAPConnectionSecurityDecorator with the stored security
 * engine, so callers receive the wrapper rather than the inner connection. Decorators can be
 * stacked, because both sides use ILDAPConnectionFactory.
 */
namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    public class LDAPConnectionFactorySecurityDecorator : ILDAPConnectionFactory
    {
        #region Fields

        private readonly ILDAPConnectionFactory _DecoratedFactory;

        private readonly ISecurityEngine _SecurityEngine;

        #endregion Fields

        #region Constructors and Destructors

        public LDAPConnectionFactorySecurityDecorator(
            ILDAPConnectionFactory decoratedFactory,
            ISecurityEngine securityEngine)
        {
            _DecoratedFactory = decoratedFactory;
            _SecurityEngine = securityEngine;
        }

        #endregion Constructors and Destructors

        public ILDAPConnection CreateComponent(
            ILDAPConnectionFactoryInformation factoryInformation)
        {
            return
                new LDAPConnectionSecurityDecorator(
                    _DecoratedFactory.CreateComponent(factoryInformation),
                    _SecurityEngine);
        }
    }
}
