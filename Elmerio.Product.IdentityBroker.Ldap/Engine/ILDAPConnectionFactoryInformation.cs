using System;
using System.Collections.Generic;
using System.Net.Sockets;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>What a connection is made from.</summary>
    public interface ILDAPConnectionFactoryInformation
    {
        /// <summary>The accepted client.</summary>
        TcpClient TcpClient { get; }
        /// <summary>The engine.</summary>
        ILDAPEngine LDAPEngine { get; }
        /// <summary>The adapters.</summary>
        IAdapterEngine AdapterEngine { get; }
        /// <summary>The change log.</summary>
        IChangeLogEngine ChangeLogEngine { get; }
        /// <summary>The handler factories.</summary>
        ILDAPRequestHandlerFactoryRepository HandlerFactoryRepository { get; }
        /// <summary>The paged searches of all connections.</summary>
        IDictionary<Guid, IStoredSearchResults> CurrentSearchRequests { get; }
        /// <summary>The message service.</summary>
        IAsyncNotificationMessageService MessageService { get; }
        /// <summary>The branding.</summary>
        IElmerioBranding Branding { get; }
    }
}
