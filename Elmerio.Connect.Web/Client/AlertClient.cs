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
    /// HTTP/JSON client of the Identity Broker API "Alert" operations: each operation is a POST to
    /// <c>{apiAddress}/api/Alert/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class AlertClient : ApiClientBase, IAlertClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlertClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public AlertClient(string baseUrl)
            : base(baseUrl, "Alert")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<ZenmeDor.RemotingAlertInformation>> GetCurrentAlertsAsync()
        {
            return GetCurrentAlertsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<ZenmeDor.RemotingAlertInformation>> GetCurrentAlertsAsync(System.Threading.CancellationToken cancellationToken)
        {
            return InvokeAsync<ObservableCollection<ZenmeDor.RemotingAlertInformation>>("GetCurrentAlerts", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }
    }
}
