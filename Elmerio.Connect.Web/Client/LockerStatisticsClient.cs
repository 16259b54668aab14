namespace Elmerio.Connect.Web.Client
{
    using System = global::System;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "LockerStatistics" operations: each operation is a POST to
    /// <c>{apiAddress}/api/LockerStatistics/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class LockerStatisticsClient : ApiClientBase, ILockerStatisticsClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LockerStatisticsClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public LockerStatisticsClient(string baseUrl)
            : base(baseUrl, "LockerStatistics")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerStatistics> GetLockerStatisticsAsync(System.Guid lockerId)
        {
            return GetLockerStatisticsAsync(lockerId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerStatistics> GetLockerStatisticsAsync(System.Guid lockerId, System.Threading.CancellationToken cancellationToken)
        {
            return InvokeAsync<Elmerio.Product.Plus.LockerStatistics>("GetLockerStatistics", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerStatistics>> GetAllLockerStatisticsAsync()
        {
            return GetAllLockerStatisticsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerStatistics>> GetAllLockerStatisticsAsync(System.Threading.CancellationToken cancellationToken)
        {
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerStatistics>>("GetAllLockerStatistics", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }
    }
}
