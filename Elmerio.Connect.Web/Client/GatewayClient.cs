/*
 * Sends the gateway operations of the Identity Broker API. For LDAP, OData and SCIM gateways it
 * offers per-kind get, add and update calls, and it also offers listing, single lookup, delete,
 * recycle and SCIM field-name queries that do not depend on the kind. The per-kind methods name
 * the gateway under "gatewayId" and send its settings under "gatewayInformation". GetGateway,
 * Delete and RecycleGateway use the key "id" instead, so the two families' argument dictionaries
 * are not interchangeable. Add methods return a Guid, while update, delete and recycle give back
 * only completion. Every overload without a token forwards to its tokened twin, and that twin
 * builds the dictionary and calls the inherited InvokeAsync.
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
    /// HTTP/JSON client of the Identity Broker API "Gateway" operations: each operation is a POST to
    /// <c>{apiAddress}/api/Gateway/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class GatewayClient : ApiClientBase, IGatewayClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public GatewayClient(string baseUrl)
            : base(baseUrl, "Gateway")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.LdapGatewayApiInformation> GetLdapGatewayAsync(System.Guid gatewayId)
        {
            // Like every overload without a token here, this forwards with CancellationToken.None,
            // so the caller cannot cancel the request.
            return GetLdapGatewayAsync(gatewayId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.LdapGatewayApiInformation> GetLdapGatewayAsync(System.Guid gatewayId, CancellationToken cancellationToken)
        {
            // For example, GetLdapGatewayAsync(g, t) sends the operation "GetLdapGateway" with the
            // one argument "gatewayId" set to g. This key differs from the "id" used by
            // GetGateway, Delete and RecycleGateway.
            return InvokeAsync<Elmerio.Product.IdentityBroker.LdapGatewayApiInformation>("GetLdapGateway", new System.Collections.Generic.Dictionary<string, object> { { "gatewayId", gatewayId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddLdapGatewayAsync(Elmerio.Product.IdentityBroker.LdapGatewayApiInformation gatewayInformation)
        {
            return AddLdapGatewayAsync(gatewayInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddLdapGatewayAsync(Elmerio.Product.IdentityBroker.LdapGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
        {
            // The generic form with System.Guid means the reply is returned as a Guid. The body
            // holds only "gatewayInformation", so the caller supplies no identifier when adding.
            return InvokeAsync<System.Guid>("AddLdapGateway", new System.Collections.Generic.Dictionary<string, object> { { "gatewayInformation", gatewayInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLdapGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.LdapGatewayApiInformation gatewayInformation)
        {
            return UpdateLdapGatewayAsync(gatewayId, gatewayInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLdapGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.LdapGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
        {
            // Two arguments are sent: "gatewayId" selects the gateway and "gatewayInformation"
            // carries its settings. The keys carry the argument names, so each string must match
            // the server's parameter name.
            return InvokeAsync("UpdateLdapGateway", new System.Collections.Generic.Dictionary<string, object> { { "gatewayId", gatewayId }, { "gatewayInformation", gatewayInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ODataGatewayApiInformation> GetODataGatewayAsync(System.Guid gatewayId)
        {
            return GetODataGatewayAsync(gatewayId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.ODataGatewayApiInformation> GetODataGatewayAsync(System.Guid gatewayId, CancellationToken cancellationToken)
        {
            // This matches the LDAP read, but the result is typed ODataGatewayApiInformation, and
            // the type argument must match what the GetODataGateway operation returns.
            return InvokeAsync<Elmerio.Product.IdentityBroker.ODataGatewayApiInformation>("GetODataGateway", new System.Collections.Generic.Dictionary<string, object> { { "gatewayId", gatewayId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddODataGatewayAsync(Elmerio.Product.IdentityBroker.ODataGatewayApiInformation gatewayInformation)
        {
            return AddODataGatewayAsync(gatewayInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddODataGatewayAsync(Elmerio.Product.IdentityBroker.ODataGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
        {
            // This mirrors AddLdapGateway with the OData settings type. Every gateway kind uses
            // the same "gatewayInformation" key, and only the operation string tells the kinds
            // apart.
            return InvokeAsync<System.Guid>("AddODataGateway", new System.Collections.Generic.Dictionary<string, object> { { "gatewayInformation", gatewayInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateODataGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.ODataGatewayApiInformation gatewayInformation)
        {
            return UpdateODataGatewayAsync(gatewayId, gatewayInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateODataGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.ODataGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
        {
            // This mirrors UpdateLdapGateway with identical keys, so the operation string is the
            // only thing that ties these settings to the OData kind.
            return InvokeAsync("UpdateODataGateway", new System.Collections.Generic.Dictionary<string, object> { { "gatewayId", gatewayId }, { "gatewayInformation", gatewayInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation> GetSCIMGatewayAsync(System.Guid gatewayId)
        {
            return GetSCIMGatewayAsync(gatewayId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation> GetSCIMGatewayAsync(System.Guid gatewayId, CancellationToken cancellationToken)
        {
            // The SCIM read uses the same "gatewayId" key, with the result typed
            // SCIMGatewayApiInformation.
            return InvokeAsync<Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation>("GetSCIMGateway", new System.Collections.Generic.Dictionary<string, object> { { "gatewayId", gatewayId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddSCIMGatewayAsync(Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation gatewayInformation)
        {
            return AddSCIMGatewayAsync(gatewayInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddSCIMGatewayAsync(Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
        {
            return InvokeAsync<System.Guid>("AddSCIMGateway", new System.Collections.Generic.Dictionary<string, object> { { "gatewayInformation", gatewayInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateSCIMGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation gatewayInformation)
        {
            return UpdateSCIMGatewayAsync(gatewayId, gatewayInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateSCIMGatewayAsync(System.Guid gatewayId, Elmerio.Product.IdentityBroker.SCIMGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
        {
            // This completes the per-kind set. Every kind has a get, add and update triple with
            // identical argument keys, so adding a kind means adding six methods in this shape.
            return InvokeAsync("UpdateSCIMGateway", new System.Collections.Generic.Dictionary<string, object> { { "gatewayId", gatewayId }, { "gatewayInformation", gatewayInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, bool>> GetStartedGatewaysAsync()
        {
            return GetStartedGatewaysAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, bool>> GetStartedGatewaysAsync(CancellationToken cancellationToken)
        {
            // No arguments are sent. The reply is a Dictionary<string, bool> keyed by strings, not
            // Guids, so it cannot be indexed directly with the Guid values the other methods take.
            return InvokeAsync<System.Collections.Generic.Dictionary<string, bool>>("GetStartedGateways", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.GatewayFactoryDetails>> GetRegisteredGatewayFactoriesAsync()
        {
            return GetRegisteredGatewayFactoriesAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.GatewayFactoryDetails>> GetRegisteredGatewayFactoriesAsync(CancellationToken cancellationToken)
        {
            // Like GetStartedGateways, this sends an empty dictionary, never null, so which
            // factories are listed is left entirely to the server operation.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.GatewayFactoryDetails>>("GetRegisteredGatewayFactories", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicGatewayInformation>> GetAllGatewaysAsync()
        {
            return GetAllGatewaysAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicGatewayInformation>> GetAllGatewaysAsync(CancellationToken cancellationToken)
        {
            // This returns a collection of BasicGatewayInformation, the same type GetGateway
            // returns for a single id, rather than the per-kind ApiInformation types.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.BasicGatewayInformation>>("GetAllGateways", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.BasicGatewayInformation> GetGatewayAsync(System.Guid id)
        {
            return GetGatewayAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.BasicGatewayInformation> GetGatewayAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // This uses the key "id", not "gatewayId"; GetGateway, Delete and RecycleGateway all
            // share this key.
            return InvokeAsync<Elmerio.Product.IdentityBroker.BasicGatewayInformation>("GetGateway", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteAsync(System.Guid id)
        {
            return DeleteAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // The operation string is just "Delete", so the address ends in /api/Gateway/Delete.
            // The "Gateway" segment passed to the base constructor is what scopes it to gateways.
            return InvokeAsync("Delete", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetSCIMUserFieldsAsync()
        {
            return GetSCIMUserFieldsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetSCIMUserFieldsAsync(CancellationToken cancellationToken)
        {
            // No arguments are sent, and the strings in the reply are returned as they arrive,
            // with no parsing in this method.
            return InvokeAsync<ObservableCollection<string>>("GetSCIMUserFields", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetSCIMGroupFieldsAsync()
        {
            return GetSCIMGroupFieldsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetSCIMGroupFieldsAsync(CancellationToken cancellationToken)
        {
            // This is the group counterpart of GetSCIMUserFields with the identical shape; only
            // the operation string differs.
            return InvokeAsync<ObservableCollection<string>>("GetSCIMGroupFields", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RecycleGatewayAsync(System.Guid id)
        {
            // This forwards with CancellationToken.None, so the caller cannot cancel a recycle
            // request made through this overload.
            return RecycleGatewayAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RecycleGatewayAsync(System.Guid id, CancellationToken cancellationToken)
        {
            // Like Delete and GetGateway, this is keyed by "id". The non-generic InvokeAsync means
            // the caller gets only completion, and no gateway state is returned.
            return InvokeAsync("RecycleGateway", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }
    }
}
