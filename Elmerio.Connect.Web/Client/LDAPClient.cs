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
    /// HTTP/JSON client of the Identity Broker API "LDAP" operations: each operation is a POST to
    /// <c>{apiAddress}/api/LDAP/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class LDAPClient : ApiClientBase, ILDAPClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LDAPClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public LDAPClient(string baseUrl)
            : base(baseUrl, "LDAP")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicLDAPConnectionInformation>> GetAllConnectionsAsync(System.Guid gatewayId)
        {
            return GetAllConnectionsAsync(gatewayId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicLDAPConnectionInformation>> GetAllConnectionsAsync(System.Guid gatewayId, CancellationToken cancellationToken)
        {
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.BasicLDAPConnectionInformation>>("GetAllConnections", new System.Collections.Generic.Dictionary<string, object> { { "gatewayId", gatewayId } }, cancellationToken);
        }
    }
}
