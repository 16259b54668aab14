/*
 * Read-only bundle of what LDAPConnectionFactory needs to build one connection: the client socket
 * plus the engines, handler repository, search-result store, message service and branding. Every
 * value is set once in the constructor and exposed unchanged through a getter. Nothing is
 * validated, so null arguments reach the connection as they are.
 */
namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;

    public class LDAPConnectionFactoryInformation : ILDAPConnectionFactoryInformation
    {
        private readonly IAdapterEngine _AdapterEngine;

        private readonly IElmerioBranding _Branding;

        private readonly IChangeLogEngine _ChangeLogEngine;

        /// <summary>
        /// Search results kept under a Guid key; CurrentSearchRequests returns this same dictionary
        /// reference, so changes made through it are seen by every holder of this object.
        /// </summary>
        private readonly IDictionary<Guid, IStoredSearchResults> _CurrentSearchRequests;

        private readonly ILDAPRequestHandlerFactoryRepository _HandlerFactoryRepository;

        private readonly ILDAPEngine _LDAPEngine;

        private readonly IAsyncNotificationMessageService _MessageService;

        private readonly TcpClient _TcpClient;

        #region Constructors and Destructors

        /// <summary>
        /// Arguments are stored without checks, in the same order that LDAPConnectionFactory later
        /// passes them on to LDAPConnection.
        /// </summary>
        public LDAPConnectionFactoryInformation(
            TcpClient tcpClient,
            ILDAPEngine ldapEngine,
            IAdapterEngine adapterEngine,
            IChangeLogEngine changeLogEngine,
            ILDAPRequestHandlerFactoryRepository handlerFactoryRepository,
            IDictionary<Guid, IStoredSearchResults> currentSearchRequests,
            IAsyncNotificationMessageService messageService,
            IElmerioBranding branding)
        {
            _TcpClient = tcpClient;
            _LDAPEngine = ldapEngine;
            _AdapterEngine = adapterEngine;
            _ChangeLogEngine = changeLogEngine;
            _HandlerFactoryRepository = handlerFactoryRepository;
            _CurrentSearchRequests = currentSearchRequests;
            _MessageService = messageService;
            _Branding = branding;
        }

        #endregion Constructors and Destructors

        #region Public Properties

        public IAdapterEngine AdapterEngine
        {
            get
            {
                return _AdapterEngine;
            }
        }

        public IElmerioBranding Branding
        {
            get
            {
                return _Branding;
            }
        }

        public IChangeLogEngine ChangeLogEngine
        {
            get
            {
                return _ChangeLogEngine;
            }
        }

        public IDictionary<Guid, IStoredSearchResults> CurrentSearchRequests
        {
            get
            {
                return _CurrentSearchRequests;
            }
        }

        public ILDAPRequestHandlerFactoryRepository HandlerFactoryRepository
        {
            get
            {
                return _HandlerFactoryRepository;
            }
        }

        public ILDAPEngine LDAPEngine
        {
            get
            {
                return _LDAPEngine;
            }
        }

        public IAsyncNotificationMessageService MessageService
        {
            get
            {
                return _MessageService;
            }
        }

        /// <summary>
        /// The client is returned as is, so the reader gets the same socket the connection is built
        /// with; this object neither owns nor disposes it.
        /// </summary>
        public TcpClient TcpClient
        {
            get
            {
                return _TcpClient;
            }
        }

        #endregion Public Properties
    }
}
