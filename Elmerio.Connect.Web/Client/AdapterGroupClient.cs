/*
 * Sends the adapter group operations of the Identity Broker API through ApiClientBase. Each public
 * method packs its arguments into a dictionary whose keys become the property names of the JSON
 * body, then passes it with the operation name to InvokeAsync. Every operation has two overloads,
 * and the one without a token forwards CancellationToken.None, so only the token overload lets a
 * caller abandon the request. Reads use the generic InvokeAsync, which parses the JSON answer into
 * the result. Add, remove and update use the non-generic one, which only checks for a 2xx status.
 * The only state is the base address and the "AdapterGroup" area fixed in the constructor.
 */
namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Threading.Tasks;
    using ZenmeDor;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "AdapterGroup" operations: each operation is a POST to
    /// <c>{apiAddress}/api/AdapterGroup/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class AdapterGroupClient : ApiClientBase, IAdapterGroupClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterGroupClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public AdapterGroupClient(string baseUrl)
            : base(baseUrl, "AdapterGroup")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterGroup>> GetAdapterGroupsAsync()
        {
            // Because this forwards CancellationToken.None, the call can't be cancelled from here
            // and runs until the HTTP call ends.
            return GetAdapterGroupsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterGroup>> GetAdapterGroupsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // The empty dictionary is serialized as the body {}, so the server gets no arguments.
            // If the answer body is empty or whitespace, the task yields null rather than an empty
            // collection.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.AdapterGroup>>("GetAdapterGroups", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterGroup> GetAdapterGroupAsync(System.Guid id)
        {
            return GetAdapterGroupAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.AdapterGroup> GetAdapterGroupAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Example: a Guid id is posted to {baseUrl}/api/AdapterGroup/GetAdapterGroup with the
            // body {"id":"<the guid as text>"}. The key "id" is the name the server sees, so
            // renaming it changes the request.
            return InvokeAsync<Elmerio.Product.IdentityBroker.AdapterGroup>("GetAdapterGroup", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddAdapterGroupAsync(Elmerio.Product.IdentityBroker.AdapterGroup adapterGroup)
        {
            return AddAdapterGroupAsync(adapterGroup, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddAdapterGroupAsync(Elmerio.Product.IdentityBroker.AdapterGroup adapterGroup, System.Threading.CancellationToken cancellationToken)
        {
            // The whole group object is serialized under the key "adapterGroup" with the shared
            // settings, so enum values are written as names. A null group is sent as JSON null.
            return InvokeAsync("AddAdapterGroup", new System.Collections.Generic.Dictionary<string, object> { { "adapterGroup", adapterGroup } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveAdapterGroupAsync(System.Guid id)
        {
            return RemoveAdapterGroupAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveAdapterGroupAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The task completes once the server answers with any 2xx status, and the answer body
            // is not read. Any other status raises ApiException carrying the status and the body
            // text.
            return InvokeAsync("RemoveAdapterGroup", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateAdapterGroupAsync(Elmerio.Product.IdentityBroker.AdapterGroup adapterGroup)
        {
            return UpdateAdapterGroupAsync(adapterGroup, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateAdapterGroupAsync(Elmerio.Product.IdentityBroker.AdapterGroup adapterGroup, System.Threading.CancellationToken cancellationToken)
        {
            // The body has the same shape as in AddAdapterGroupAsync; only the operation name in
            // the URL differs.
            return InvokeAsync("UpdateAdapterGroup", new System.Collections.Generic.Dictionary<string, object> { { "adapterGroup", adapterGroup } }, cancellationToken);
        }
    }
}
