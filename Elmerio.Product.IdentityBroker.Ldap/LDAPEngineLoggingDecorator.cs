using System;
using System.Collections.Generic;
using System.Security.Principal;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Stands in for another engine and passes every call straight through to it, with no extra
    /// behaviour, so callers can hold it wherever an ILDAPEngine is expected.
    /// </summary>
    public class LDAPEngineLoggingDecorator : ILDAPEngine
    {
        private readonly ILDAPEngine _DecoratedEngine;

        /// <summary>
        /// A null inner engine is rejected at once, so every later forwarded call can assume it
        /// exists.
        /// </summary>
        public LDAPEngineLoggingDecorator(ILDAPEngine decoratedEngine)
        {
            if (decoratedEngine == null) { throw new ArgumentNullException(nameof(decoratedEngine)); }

            _DecoratedEngine = decoratedEngine;
        }

        public void Dispose()
        {
            _DecoratedEngine.Dispose();
        }

        public void Initialize()
        {
            _DecoratedEngine.Initialize();
        }

        public void Start()
        {
            _DecoratedEngine.Start();
        }

        public void Stop()
        {
            _DecoratedEngine.Stop();
        }

        public ILDAPEngineConfiguration Configuration
        {
            get { return _DecoratedEngine.Configuration; }
            set 
            { 
                _DecoratedEngine.Configuration = value;
            }
        }

        public HashSet<ObjectIdentifier> SupportedSearchControls
        {
            get { return _DecoratedEngine.SupportedSearchControls; }
        }

        /// <summary>
        /// As an iterator this method is deferred, so the inner engine is not queried until the
        /// caller starts enumerating the result.
        /// </summary>
        public IEnumerable<BasicLDAPConnectionInformation> GetActiveConnections()
        {
            foreach (var connection in _DecoratedEngine.GetActiveConnections())
            {
                yield return connection;
            }
        }

        public LDAPEndpointStatus GetLDAPEndpointStatus()
        {
            return _DecoratedEngine.GetLDAPEndpointStatus();
        }

        public void UpdateLDAPEndpointStatus(LDAPEndpointStatus endpointStatus)
        {
            _DecoratedEngine.UpdateLDAPEndpointStatus(endpointStatus);
        }
    }
}
