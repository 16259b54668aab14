using ZenmeDor;
using Elmerio.Product.IdentityBroker;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A <see cref="ILDAPEngine"/> instance which decorates another with security checks.
    /// </summary>
    public class LDAPEngineSecurityDecorator : ILDAPEngine
    {
        /// <summary>
        /// The engine decorator forwards every member; access checks happen in the handler
        /// factories and handlers, not at engine level.
        /// </summary>
        private readonly ILDAPEngine _DecoratedEngine;

        /// <summary>
        /// Initializes a new instance of the <see cref="LDAPEngineSecurityDecorator"/> class.
        /// </summary>
        /// <param name="decoratedEngine">
        /// The <see cref="ILDAPEngine"/> instance to decorate.
        /// </param>
        public LDAPEngineSecurityDecorator(
            ILDAPEngine decoratedEngine)
        {
            if (decoratedEngine == null) throw new ArgumentNullException("decoratedEngine");
            // The decorated engine is stored as given and never replaced, so every call reaches
            // the same instance.
            _DecoratedEngine = decoratedEngine;
        }

        /// <see cref="ILDAPEngine.Dispose"/>
        public void Dispose()
        {
            _DecoratedEngine.Dispose();
        }

        /// <see cref="ILDAPEngine.Initialize"/>
        public void Initialize()
        {
            _DecoratedEngine.Initialize();
        }

        /// <see cref="ILDAPEngine.Configuration"/>
        public ILDAPEngineConfiguration Configuration
        {
            get { return _DecoratedEngine.Configuration; }
            // Setting the configuration writes straight through, so the decorator and the
            // decorated engine always share one configuration.
            set { _DecoratedEngine.Configuration = value; }
        }

        /// <see cref="ILDAPEngine.Start"/>
        public void Start()
        {
            _DecoratedEngine.Start();
        }

        /// <see cref="ILDAPEngine.Stop"/>
        public void Stop()
        {
            _DecoratedEngine.Stop();
        }

        /// <see cref="ILDAPEngine.SupportedSearchControls"/>
        public HashSet<ObjectIdentifier> SupportedSearchControls
        {
            get
            {
                // The returned set is the decorated engine's own instance, so changes made through
                // it affect that engine.
                return _DecoratedEngine.SupportedSearchControls;
            }
        }

        /// <see cref="ILDAPEngine.GetActiveConnections"/>
        public IEnumerable<BasicLDAPConnectionInformation> GetActiveConnections()
        {
            // Connection listings and endpoint status pass through with no access check.
            return _DecoratedEngine.GetActiveConnections();
        }

        /// <see cref="ILDAPEngine.GetLDAPEndpointStatus"/>
        public LDAPEndpointStatus GetLDAPEndpointStatus()
        {
            return _DecoratedEngine.GetLDAPEndpointStatus();
        }

        /// <see cref="ILDAPEngine.UpdateLDAPEndpointStatus(LDAPEndpointStatus)"/>
        public void UpdateLDAPEndpointStatus(LDAPEndpointStatus endpointStatus)
        {
            // Status updates are forwarded without any access requirement at this layer.
            _DecoratedEngine.UpdateLDAPEndpointStatus(endpointStatus);
        }
    }
}
