/*
 * Exposes the services handed to its constructor to request handler factories as read-only
 * properties. Each getter returns the stored reference unchanged, except User, which reads the
 * current thread's principal on every access. Nothing here creates, copies or disposes the objects
 * it holds.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using ZenmeDor;
using Elmerio.IdentityBroker.LDAP;
using Elmerio.Product.IdentityBroker.Rfc2251;
using System.Threading;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Per-connection bundle of the services a request handler factory needs. The constructor does
    /// no null checks, so its members may be null.
    /// </summary>
    public class RequestHandlerFactoryInformation : IRequestHandlerFactoryInformation
    {
        private readonly INotificationMessageService _MessageService;
        private readonly IElmerioBranding _Branding;
        /// <summary>
        /// Kept as the concrete LDAPConnection type, but the Connection property exposes it only as
        /// ILDAPConnection.
        /// </summary>
        private readonly LDAPConnection _Connection;
        private readonly IAdapterEngine _AdapterEngine;
        private readonly ILDAPEngine _LDAPEngine;
        /// <summary>
        /// Kept by reference and not copied. Handlers that change it through CurrentSearchRequests
        /// change the same dictionary instance that the creator passed in.
        /// </summary>
        private readonly IDictionary<Guid, IStoredSearchResults> _CurrentSearchRequests;

        private readonly IChangeLogEngine _ChangeLogEngine;

        /// <summary>
        /// Kept as the concrete LDAPBulkTransaction type, but the BulkTransaction property exposes
        /// it only as ILDAPBulkTransaction.
        /// </summary>
        private readonly LDAPBulkTransaction _BulkTransaction;
        public RequestHandlerFactoryInformation(INotificationMessageService messageService, IElmerioBranding branding, LDAPConnection connection, IAdapterEngine adapterEngine,
            ILDAPEngine ldapEngine, IDictionary<Guid, IStoredSearchResults> currentSearchRequests, IChangeLogEngine changeLogEngine, LDAPBulkTransaction bulkTransaction)
        {
            _Branding = branding;
            _MessageService = messageService;
            _Connection = connection;
            _AdapterEngine = adapterEngine;
            _LDAPEngine = ldapEngine;
            _CurrentSearchRequests = currentSearchRequests;
            _ChangeLogEngine = changeLogEngine;
            _BulkTransaction = bulkTransaction;
        }

		public INotificationMessageService MessageService
        {
            get { return _MessageService; }
        }

        public IElmerioBranding Branding
        {
            get { return _Branding; }
        }

        /// <summary>
        /// Read from the current thread's principal each time it is accessed, so the value depends
        /// on which thread asks.
        /// </summary>
        public string User
        {
            get { return Thread.CurrentPrincipal.Identity.Name; }
        }

        public ILDAPConnection Connection
        {
            get { return _Connection; }
        }

        public IAdapterEngine AdapterEngine
        {
            get { return _AdapterEngine; }
        }

        public ILDAPEngine LDAPEngine
        {
            get { return _LDAPEngine; }
        }

        /// <summary>
        /// Returns the shared dictionary itself, so an add or remove here is seen by every other
        /// holder of the same instance.
        /// </summary>
        public IDictionary<Guid, IStoredSearchResults> CurrentSearchRequests
        {
            get { return _CurrentSearchRequests; }
        }

        public IChangeLogEngine ChangeLogEngine
        {
            get { return _ChangeLogEngine; }
        }

        /// <summary>
        /// Returns the same transaction object on every call, so all handlers that use this
        /// information work on one shared bulk transaction.
        /// </summary>
        public ILDAPBulkTransaction BulkTransaction
        {
            get { return _BulkTransaction; }
        }
    }
}
