/*
 * Wraps another change-tracking client and times each call as a named step in the current
 * MiniProfiler session, returning the inner result unchanged. Each method opens a step, awaits the
 * matching call on the wrapped client, and closes the step once that call finishes or throws.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elmerio.Product.IdentityBroker;
using StackExchange.Profiling;

#endregion

namespace Elmerio.Connect.Web.Client
{
	public class ProfiledChangeTrackingClient : IChangeTrackingClient
	{
		/// <summary>
		/// Every call is forwarded here, and the constructor rejects null, so no method checks it
		/// again.
		/// </summary>
		private readonly IChangeTrackingClient _DecoratedClient;

		/// <summary>
		/// This is read on each call, so the step joins whichever profiler is current then.
		/// </summary>
		private MiniProfiler Profiler => MiniProfiler.Current; // it's ok if this is null

		public ProfiledChangeTrackingClient(IChangeTrackingClient decoratedClient)
		{
			if (decoratedClient == null) throw new ArgumentNullException("decoratedClient");

			_DecoratedClient = decoratedClient;
		}
		public async Task<EntityValueOriginRemotingRecord> GetOriginRecordsAsync(Guid entityId, Guid partitionId, IEnumerable<string> field)
		{
			using (Profiler.Step("GetOriginRecordsAsync"))
			{
				// Awaiting inside the using keeps the step open until the call completes;
				// returning the task directly would close it almost at once.
				return await _DecoratedClient.GetOriginRecordsAsync(entityId, partitionId, field);
			}
		}
		public async Task<EntityValueOriginRemotingRecord> GetOriginRecordsAsync(Guid entityId, Guid partitionId, IEnumerable<string> field, CancellationToken cancellationToken)
		{
			// This overload uses the same step name as the one without a token, so the two look
			// the same in profiler output.
			using (Profiler.Step("GetOriginRecordsAsync"))
			{
				return await _DecoratedClient.GetOriginRecordsAsync(entityId, partitionId, field, cancellationToken);
			}
		}
		public async Task<RemotingPlugInEntityDisplayInformation> GetPlugInEntityDisplayInformationAsync(Guid entityId, Guid partitionId)
		{
			using (Profiler.Step("GetPlugInEntityDisplayInformationAsync"))
			{
				return await _DecoratedClient.GetPlugInEntityDisplayInformationAsync(entityId, partitionId);
			}
		}
		public async Task<RemotingPlugInEntityDisplayInformation> GetPlugInEntityDisplayInformationAsync(Guid entityId, Guid partitionId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetPlugInEntityDisplayInformationAsync"))
			{
				return await _DecoratedClient.GetPlugInEntityDisplayInformationAsync(entityId, partitionId, cancellationToken);
			}
		}
	}
}
