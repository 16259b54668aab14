/*
 * Wraps three read-only Identity Broker operations for link statistics, each reached through a
 * pair of overloads. The overload without a token forwards to the one with a token using
 * CancellationToken.None. That overload hands the operation name and an argument dictionary to the
 * inherited InvokeAsync and returns its task without awaiting it. The class holds no state of its
 * own beyond what the base constructor receives.
 */
namespace Elmerio.Connect.Web.Client
{
    using System = global::System;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "LinkStatistics" operations: each operation is a POST to
    /// <c>{apiAddress}/api/LinkStatistics/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class LinkStatisticsClient : ApiClientBase, ILinkStatisticsClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkStatisticsClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public LinkStatisticsClient(string baseUrl)
            : base(baseUrl, "LinkStatistics")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LinkStatistics> GetLinkStatisticsAsync(System.Guid linkId)
        {
            // Passes CancellationToken.None, so a caller of this overload cannot cancel the
            // request.
            return GetLinkStatisticsAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LinkStatistics> GetLinkStatisticsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // The dictionary key must stay "linkId", the name the argument is sent under; the Guid
            // is boxed into the object-valued entry.
            return InvokeAsync<Elmerio.Product.Plus.LinkStatistics>("GetLinkStatistics", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkStatistics>> GetAllLinkStatisticsAsync()
        {
            return GetAllLinkStatisticsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkStatistics>> GetAllLinkStatisticsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // An empty dictionary, not null, is passed when the operation takes no arguments.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkStatistics>>("GetAllLinkStatistics", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkStatistics>> GetRunningLinkStatisticsAsync()
        {
            return GetRunningLinkStatisticsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkStatistics>> GetRunningLinkStatisticsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // This has the same shape as GetAllLinkStatistics, and the two differ only in the
            // operation string sent. No filtering to running links happens in this client.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkStatistics>>("GetRunningLinkStatistics", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }
    }
}
