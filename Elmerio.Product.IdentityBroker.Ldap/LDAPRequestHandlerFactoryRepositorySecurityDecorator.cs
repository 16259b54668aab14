using ZenmeDor;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Decorators another <see cref="ILDAPRequestHandlerFactoryRepository"/> instance
    /// with security requirements and guards checks.
    /// </summary>
    public class LDAPRequestHandlerFactoryRepositorySecurityDecorator : ILDAPRequestHandlerFactoryRepository
    {
        private readonly ILDAPRequestHandlerFactoryRepository _DecoratedFactoryRepository;
        private readonly ISecurityEngine _SecurityEngine;
        /// <summary>
        /// Maps each request type to the minimum access level its handler demands; lookups in
        /// Decorate throw KeyNotFoundException for any type missing here.
        /// </summary>
        private readonly IDictionary<LogicalRequestType, LDAPAccessLevel> _RequiredLevels;
        private readonly IDictionary<LogicalRequestType, Func<ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>, ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>>> _SpecialDecorators;

        /// <summary>
        /// Initializes a new instance of the <see cref="LDAPRequestHandlerFactoryRepositorySecurityDecorator"/> class.
        /// </summary>
        /// <param name="decoratedFactoryRepository">
        /// The <see cref="ILDAPRequestHandlerFactoryRepository"/> instance to decorate.
        /// </param>
        /// <param name="securityEngine">
        /// The security engine to use.
        /// </param>
        public LDAPRequestHandlerFactoryRepositorySecurityDecorator(
            ILDAPRequestHandlerFactoryRepository decoratedFactoryRepository,
            ISecurityEngine securityEngine)
        {
            // ensure
            if (decoratedFactoryRepository == null) throw new ArgumentNullException("decoratedFactoryRepository");
            if (securityEngine == null) throw new ArgumentNullException("securityEngine");

            _DecoratedFactoryRepository = decoratedFactoryRepository;
            _SecurityEngine = securityEngine;

            // Abandon, bind, unbind and StartTLS need no level, so an
            // unauthenticated client can still bind or upgrade the connection.
            _RequiredLevels = new Dictionary<LogicalRequestType, LDAPAccessLevel>()
            {
                { LogicalRequestType.Abandon, LDAPAccessLevel.None },
                { LogicalRequestType.Add, LDAPAccessLevel.Modify },
                { LogicalRequestType.Delete, LDAPAccessLevel.Modify },
                { LogicalRequestType.Bind, LDAPAccessLevel.None },
                { LogicalRequestType.Search, LDAPAccessLevel.Read },
                { LogicalRequestType.Compare, LDAPAccessLevel.Read },
                { LogicalRequestType.BulkStart, LDAPAccessLevel.Administrator },
                { LogicalRequestType.Modify, LDAPAccessLevel.Modify },
                { LogicalRequestType.ModifyDn, LDAPAccessLevel.Modify },
                { LogicalRequestType.BulkUpdate, LDAPAccessLevel.Administrator },
                { LogicalRequestType.Unbind, LDAPAccessLevel.None },
                { LogicalRequestType.RootDse, LDAPAccessLevel.Read },
                { LogicalRequestType.Schema, LDAPAccessLevel.Read },
                { LogicalRequestType.StartTLS, LDAPAccessLevel.None },
                { LogicalRequestType.PasswordModify, LDAPAccessLevel.Administrator },
                { LogicalRequestType.AddSetPassword, LDAPAccessLevel.Administrator },
                { LogicalRequestType.ModifySetOrChangePassword, LDAPAccessLevel.Administrator },
                { LogicalRequestType.BulkEnd, LDAPAccessLevel.Administrator },
                { LogicalRequestType.Changelog, LDAPAccessLevel.Read },
            };

            // Bind and StartTLS get an extra decorator before the generic level check, because
            // these two requests change the connection's security state.
            _SpecialDecorators = new Dictionary<LogicalRequestType, Func<ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>, ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>>>()
            {
                { LogicalRequestType.Bind, factory => new BindRequestHandlerFactorySecurityDecorator(factory, _SecurityEngine) },
                { LogicalRequestType.StartTLS, factory => new StartTLSRequestHandlerFactorySecurityDecorator(factory, _SecurityEngine) },
            };
        }

        /// <see cref="ILDAPRequestHandlerFactoryRepository.GetValue"/>
        public ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> GetValue(LogicalRequestType requestType)
        {
            // Every factory handed out is wrapped again on each call, so callers never receive an
            // undecorated factory.
            return Decorate(_DecoratedFactoryRepository.GetValue(requestType), requestType);
        }

        /// <see cref="IPlugInRepository{ILDAPRequestHandlerFactory, LogicalRequestType}.TryGetValue"/>
        public bool TryGetValue(LogicalRequestType messageType, out ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> handler)
        {
            // When the inner repository has no factory, handler is left as it returned it and is
            // not decorated.
            if(_DecoratedFactoryRepository.TryGetValue(messageType, out handler))
            {
                handler = Decorate(handler, messageType);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decorates the specified factory.
        /// </summary>
        /// <param name="factory">
        /// The <see cref="ILDAPRequestHandlerFactory{TInformation}"/> instance to be decorated.
        /// </param>
        /// <param name="messageType">
        /// The message type for which the factory is being decorated.
        /// </param>
        /// <returns>
        /// Returns a <see cref="ILDAPRequestHandlerFactory{TInformation}"/> instance decorated with 
        /// security guards.
        /// </returns>
        private ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> Decorate(
            ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> factory,
            LogicalRequestType messageType)
        {
            // Order matters: the special decorator wraps first and the generic level check wraps
            // outermost, so the level check always runs first.
            Func<ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>, ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>> specialDecorator;

            // handle special decorators
            if(_SpecialDecorators.TryGetValue(messageType, out specialDecorator)) factory = specialDecorator.Invoke(factory);

            // apply generic decorator
            return new LDAPRequestHandlerFactorySecurityDecorator(factory, _SecurityEngine, _RequiredLevels[messageType]);
        }
    }
}
