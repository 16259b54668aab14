using ZenmeDor;
using Elmerio.Product.IdentityBroker.Rfc2251;
using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A factory that produces a security decorator for a <see cref="ILDAPRequestHandler"/> 
    /// whenever it requires one.
    /// </summary>
    public class LDAPRequestHandlerFactorySecurityDecorator : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
    {
        /// <summary>
        /// The level is fixed when the factory is built and applied to every handler it creates.
        /// </summary>
        private readonly ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> _DecoratedFactory;
        private readonly ISecurityEngine _SecurityEngine;
        private readonly LDAPAccessLevel _Level;

        /// <summary>
        /// Initializes a new instance of the <see cref="LDAPRequestHandlerFactorySecurityDecorator"/> class.
        /// </summary>
        /// <param name="decoratedFactory">
        /// The <see cref="ILDAPRequestHandlerFactory{T}"/> instance to decorate.
        /// </param>
        /// <param name="securityEngine">
        /// The security engine to use.
        /// </param>
        /// <param name="level">
        /// The LDAP resource access level required to access the <see cref="ILDAPRequestHandler"/>
        /// created by the <paramref name="decoratedFactory"/>.
        /// </param>
        public LDAPRequestHandlerFactorySecurityDecorator(
            ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> decoratedFactory,
            ISecurityEngine securityEngine,
            LDAPAccessLevel level)
        {
            // ensure
            if (decoratedFactory == null) throw new ArgumentNullException("decoratedFactory");
            if (securityEngine == null) throw new ArgumentNullException("securityEngine");

            _DecoratedFactory = decoratedFactory;
            _SecurityEngine = securityEngine;
            // No range check is made on the level; the security engine decides what each level
            // allows.
            _Level = level;
        }

        /// <see cref="IPlugInFactory{TComponent, TInformation}.CreateComponent"/>
        public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
        {
            // Each created handler is wrapped, so the level check runs on every request and not
            // once per factory.
            return new LDAPRequestHandlerSecurityDecorator(
                _DecoratedFactory.CreateComponent(factoryInformation),
                _SecurityEngine,
                _Level);
        }

        /// <see cref="ILDAPRequestHandlerFactory{TInformation}.CreateNotificationFactory"/>
        public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
        {
            // Notification factories are returned undecorated and pass through no access check.
            return _DecoratedFactory.CreateNotificationFactory(message, factoryInformation);
        }
    }
}
