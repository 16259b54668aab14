using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>What a handler is made from.</summary>
    public interface IRequestHandlerFactoryInformation
    {
        /// <summary>The message service.</summary>
        INotificationMessageService MessageService { get; }
        /// <summary>The branding.</summary>
        IElmerioBranding Branding { get; }
        /// <summary>The user of the connection.</summary>
        string User { get; }
        /// <summary>The connection.</summary>
        ILDAPConnection Connection { get; }
        /// <summary>The adapters.</summary>
        IAdapterEngine AdapterEngine { get; }
        /// <summary>The engine.</summary>
        ILDAPEngine LDAPEngine { get; }
        /// <summary>The paged searches.</summary>
        IDictionary<Guid, IStoredSearchResults> CurrentSearchRequests { get; }
        /// <summary>The change log.</summary>
        IChangeLogEngine ChangeLogEngine { get; }
        /// <summary>The connection's bulk transaction.</summary>
        ILDAPBulkTransaction BulkTransaction { get; }
    }
}
