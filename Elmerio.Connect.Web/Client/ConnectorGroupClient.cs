/*
 * Sends the ConnectorGroup operations of the Identity Broker API from the web layer. Each
 * operation has two overloads: the one without a token forwards to the one with a token and passes
 * CancellationToken.None. Only the tokened overload builds a fresh argument dictionary and hands
 * the operation name, the arguments and the token to the inherited InvokeAsync. Reads use the
 * generic InvokeAsync with the expected result type, while add, remove and update use the
 * non-generic form and give back only completion. No method here touches a field, so the calls
 * need no particular order.
 */
namespace Elmerio.Connect.Web.Client
{
    using Elmerio.Product.IdentityBroker;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "ConnectorGroup" operations: each operation is a POST to
    /// <c>{apiAddress}/api/ConnectorGroup/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class ConnectorGroupClient : ApiClientBase, IConnectorGroupClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorGroupClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public ConnectorGroupClient(string baseUrl)
            : base(baseUrl, "ConnectorGroup")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorGroup>> GetConnectorGroupsAsync()
        {
            // Because this passes CancellationToken.None, the caller has no way to cancel the
            // request; callers that need cancellation must use the overload that takes a token.
            return GetConnectorGroupsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorGroup>> GetConnectorGroupsAsync(CancellationToken cancellationToken)
        {
            // An empty dictionary rather than null is passed, so the request carries no named
            // arguments, and the type argument must match the shape of the list the server replies
            // with.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.ConnectorGroup>>("GetConnectorGroups", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorGroup> GetConnectorGroupAsync(System.Guid id)
        {
            return GetConnectorGroupAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ConnectorGroup> GetConnectorGroupAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // The key "id" is the argument name sent to the server, so it must stay in step with
            // the server operation; renaming the C# parameter changes nothing in the request.
            return InvokeAsync<Elmerio.Product.IdentityBroker.ConnectorGroup>("GetConnectorGroup", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddConnectorGroupAsync(Elmerio.Product.IdentityBroker.ConnectorGroup connectorGroup)
        {
            return AddConnectorGroupAsync(connectorGroup, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddConnectorGroupAsync(Elmerio.Product.IdentityBroker.ConnectorGroup connectorGroup, CancellationToken cancellationToken)
        {
            // The non-generic InvokeAsync gives a task with no value, so the caller learns nothing
            // about the stored group beyond the task completing.
            return InvokeAsync("AddConnectorGroup", new System.Collections.Generic.Dictionary<string, object> { { "connectorGroup", connectorGroup } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveConnectorGroupAsync(System.Guid id)
        {
            return RemoveConnectorGroupAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveConnectorGroupAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // This uses the same "id" key as GetConnectorGroup, so one Guid identifies the group
            // for both operations.
            return InvokeAsync("RemoveConnectorGroup", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateConnectorGroupAsync(Elmerio.Product.IdentityBroker.ConnectorGroup connectorGroup)
        {
            return UpdateConnectorGroupAsync(connectorGroup, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateConnectorGroupAsync(Elmerio.Product.IdentityBroker.ConnectorGroup connectorGroup, CancellationToken cancellationToken)
        {
            // The whole group is sent under the same "connectorGroup" key as AddConnectorGroup,
            // with no separate id argument, so the object is the only thing the request carries.
            return InvokeAsync("UpdateConnectorGroup", new System.Collections.Generic.Dictionary<string, object> { { "connectorGroup", connectorGroup } }, cancellationToken);
        }
    }
}
