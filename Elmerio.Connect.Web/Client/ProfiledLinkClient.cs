/*
 * Wraps another ILinkClient so that each call made through it is timed by MiniProfiler. Each
 * method opens a profiler step named after itself and awaits the matching method on the wrapped
 * client with the same arguments in the same order. It then hands back whatever that client
 * produced. The only state is the inner client passed to the constructor; the ambient
 * MiniProfiler.Current is read afresh on every call rather than stored. Operations come in pairs
 * of overloads, one without and one with a CancellationToken, and each forwards to the inner
 * overload of the same shape. The step stays open across the await, so the recorded time covers
 * the whole asynchronous call, whether it completes, faults or is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using Elmerio.Product.Plus;
using StackExchange.Profiling;

namespace Elmerio.Connect.Web.Client
{
	/// <summary>
	/// A decorator over ILinkClient. Because it implements the same interface, it can stand
	/// wherever the inner client is used, adding timing and nothing else. It does no caching,
	/// retrying, validation or translation of arguments and results. Every method in the class
	/// follows the same shape, so a member added to ILinkClient needs a matching wrapper here
	/// before this class compiles again.
	/// </summary>
	public class ProfiledLinkClient : ILinkClient
	{
		/// <summary>
		/// The client that does the real work. It is assigned once in the constructor, which
		/// rejects null, and is readonly after that, so every forwarding call below can dereference
		/// it without a check. This class only calls through it and never disposes it, so its
		/// lifetime stays with whoever created it.
		/// </summary>
		private readonly ILinkClient _LinkClient;

		/// <summary>
		/// Evaluated on each access instead of being cached in a field. Each step therefore
		/// attaches to whichever profiler is ambient for the current request or async flow at the
		/// moment of the call. A wrapper shared across requests still files each timing under the
		/// right request.
		/// </summary>
		private MiniProfiler Profiler => MiniProfiler.Current;

		/// <summary>
		/// Takes the client to decorate. Construction is the only point where this class validates
		/// anything; all method arguments later pass through unchecked.
		/// </summary>
		public ProfiledLinkClient(ILinkClient linkClient)
		{
			// Failing here, at construction, means a missing inner client shows up at wiring time
			// instead of as a NullReferenceException on the first forwarded call.
			if (linkClient == null) throw new ArgumentNullException("linkClient");

			_LinkClient = linkClient;
		}

		/// <summary>
		/// The pattern used throughout starts here. For example, a call with some linkId, incoming
		/// = true, a step and a taskId opens a step labelled "GetPowerShellProvisioningTaskAsync".
		/// It then starts the inner call with those four values and awaits it. The inner result is
		/// returned, and the step closes as the using block is left. Because the method is async,
		/// an exception thrown by the inner client, even synchronously, ends up in the returned
		/// task rather than being thrown at the call site.
		/// </summary>
		public async Task<PowerShellProvisioningTaskApiInformation> GetPowerShellProvisioningTaskAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId)
		{
			// In StackExchange.Profiling, Step is an extension method that yields null when no
			// profiler is current. A using block accepts null, so the call still goes through when
			// profiling is off. The label is a string literal that matches the method name, so
			// renaming the method does not rename the step.
			using (Profiler.Step("GetPowerShellProvisioningTaskAsync"))
			{
				// Awaiting inside the using block, instead of returning the inner task directly,
				// is what keeps the step open until the operation finishes. Returning the task
				// would dispose the step as soon as the call had merely started.
				// ConfigureAwait(false) lets the continuation, including the step disposal, run
				// without returning to a captured synchronization context.
				return await _LinkClient.GetPowerShellProvisioningTaskAsync(linkId, incoming, step, taskId).ConfigureAwait(false);
			}		
		}

		/// <summary>
		/// The token is not inspected here; it is only handed to the inner overload, so any
		/// cancellation is observed there. If the inner task is cancelled, the
		/// OperationCanceledException surfaces from this await after the using block has disposed
		/// the step, so the partial time is still recorded. Both overloads share one label, so
		/// profiler output cannot tell them apart.
		/// </summary>
		public async Task<PowerShellProvisioningTaskApiInformation> GetPowerShellProvisioningTaskAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetPowerShellProvisioningTaskAsync"))
			{
				return await _LinkClient.GetPowerShellProvisioningTaskAsync(linkId, incoming, step, taskId, cancellationToken).ConfigureAwait(false);
			}		
		}

		/// <summary>
		/// Returns the Guid produced by the inner client unchanged. The previousTaskId and
		/// taskInformation values are forwarded as given, so any rule about which IDs are
		/// acceptable lives in the wrapped client.
		/// </summary>
		public async Task<Guid> AddPowerShellProvisioningTaskAsync(Guid linkId, Guid previousTaskId, bool incoming, ProvisioningStep step, PowerShellProvisioningTaskApiInformation taskInformation)
		{
			using (Profiler.Step("AddPowerShellProvisioningTaskAsync"))
			{
				return await _LinkClient.AddPowerShellProvisioningTaskAsync(linkId, previousTaskId, incoming, step, taskInformation).ConfigureAwait(false);
			}		
		}

		/// <summary>
		/// Same as the overload above, with the token appended as the last argument of the inner
		/// call.
		/// </summary>
		public async Task<Guid> AddPowerShellProvisioningTaskAsync(Guid linkId, Guid previousTaskId, bool incoming, ProvisioningStep step, PowerShellProvisioningTaskApiInformation taskInformation, CancellationToken cancellationToken)
		{
			using (Profiler.Step("AddPowerShellProvisioningTaskAsync"))
			{
				return await _LinkClient.AddPowerShellProvisioningTaskAsync(linkId, previousTaskId, incoming, step, taskInformation, cancellationToken).ConfigureAwait(false);
			}		
		}

		/// <summary>
		/// A Task with no result still has to be awaited here; otherwise the step would close
		/// before the update finished. Any exception from the inner client is rethrown from this
		/// await after the step is disposed.
		/// </summary>
		public async Task UpdatePowerShellProvisioningTaskAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId, PowerShellProvisioningTaskApiInformation taskInformation)
		{
			using (Profiler.Step("UpdatePowerShellProvisioningTaskAsync"))
			{
				await _LinkClient.UpdatePowerShellProvisioningTaskAsync(linkId, incoming, step, taskId, taskInformation).ConfigureAwait(false);
			}		
		}

		public async Task UpdatePowerShellProvisioningTaskAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId, PowerShellProvisioningTaskApiInformation taskInformation, CancellationToken cancellationToken)
		{
			using (Profiler.Step("UpdatePowerShellProvisioningTaskAsync"))
			{
				await _LinkClient.UpdatePowerShellProvisioningTaskAsync(linkId, incoming, step, taskId, taskInformation, cancellationToken).ConfigureAwait(false);
			}		
		}

		/// <summary>
		/// Takes no arguments, so the step label is the only thing that identifies the call in
		/// profiler output.
		/// </summary>
		public async Task<bool> TestModeEnabledAsync()
		{
			using (Profiler.Step("TestModeEnabledAsync"))
			{
				return await _LinkClient.TestModeEnabledAsync().ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The token-taking variant forwards to the inner overload that accepts a token. The
		/// parameterless one above calls the inner parameterless overload and does not pass
		/// CancellationToken.None, so whatever default the inner client applies there stays in
		/// effect.
		/// </summary>
		public async Task<bool> TestModeEnabledAsync(CancellationToken cancellationToken)
		{
			using (Profiler.Step("TestModeEnabledAsync"))
			{
				return await _LinkClient.TestModeEnabledAsync(cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The flag is forwarded as is; this wrapper keeps no record of the test mode state and
		/// always asks or tells the inner client.
		/// </summary>
		public async Task ToggleTestModeAsync(bool enabled)
		{
			using (Profiler.Step("ToggleTestModeAsync"))
			{
				await _LinkClient.ToggleTestModeAsync(enabled).ConfigureAwait(false);
			}	
		}

		public async Task ToggleTestModeAsync(bool enabled, CancellationToken cancellationToken)
		{
			using (Profiler.Step("ToggleTestModeAsync"))
			{
				await _LinkClient.ToggleTestModeAsync(enabled, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The collection returned is exactly the object the inner client produced. This method
		/// neither copies nor reads it, so an empty or null result reaches the caller unchanged.
		/// </summary>
		public async Task<ObservableCollection<Guid>> GetInvalidMapsAsync(Guid linkId)
		{
			using (Profiler.Step("GetInvalidMapsAsync"))
			{
				return await _LinkClient.GetInvalidMapsAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<Guid>> GetInvalidMapsAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetInvalidMapsAsync"))
			{
				return await _LinkClient.GetInvalidMapsAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Same pass-through as the invalid-maps pair, with its own step label.
		/// </summary>
		public async Task<ObservableCollection<Guid>> GetInvalidJoinsAsync(Guid linkId)
		{
			using (Profiler.Step("GetInvalidJoinsAsync"))
			{
				return await _LinkClient.GetInvalidJoinsAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<Guid>> GetInvalidJoinsAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetInvalidJoinsAsync"))
			{
				return await _LinkClient.GetInvalidJoinsAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Same pass-through as the invalid-maps pair, with its own step label.
		/// </summary>
		public async Task<ObservableCollection<Guid>> GetInvalidFiltersAsync(Guid linkId)
		{
			using (Profiler.Step("GetInvalidFiltersAsync"))
			{
				return await _LinkClient.GetInvalidFiltersAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<Guid>> GetInvalidFiltersAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetInvalidFiltersAsync"))
			{
				return await _LinkClient.GetInvalidFiltersAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// linkInformation is not null-checked here; only the constructor validates its input. A
		/// null value goes straight to the inner client, which decides what happens.
		/// </summary>
		public async Task AddLinkAsync(LinkRemotingInformation linkInformation)
		{
			using (Profiler.Step("AddLinkAsync"))
			{
				await _LinkClient.AddLinkAsync(linkInformation).ConfigureAwait(false);
			}	
		}

		public async Task AddLinkAsync(LinkRemotingInformation linkInformation, CancellationToken cancellationToken)
		{
			using (Profiler.Step("AddLinkAsync"))
			{
				await _LinkClient.AddLinkAsync(linkInformation, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Each delete call is a single forwarded request. No local state needs clearing, because
		/// the wrapper holds none besides the inner client.
		/// </summary>
		public async Task DeleteLinkAsync(Guid linkId)
		{
			using (Profiler.Step("DeleteLinkAsync"))
			{
				await _LinkClient.DeleteLinkAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task DeleteLinkAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteLinkAsync"))
			{
				await _LinkClient.DeleteLinkAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Removes by adapterId, not by link ID; the Guid is forwarded without checking, so
		/// Guid.Empty is passed on like any other value.
		/// </summary>
		public async Task DeleteLinksForAdapterAsync(Guid adapterId)
		{
			using (Profiler.Step("DeleteLinksForAdapterAsync"))
			{
				await _LinkClient.DeleteLinksForAdapterAsync(adapterId).ConfigureAwait(false);
			}	
		}

		public async Task DeleteLinksForAdapterAsync(Guid adapterId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteLinksForAdapterAsync"))
			{
				await _LinkClient.DeleteLinksForAdapterAsync(adapterId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Mirrors the adapter variant above, keyed by lockerId.
		/// </summary>
		public async Task DeleteLinksForLockerAsync(Guid lockerId)
		{
			using (Profiler.Step("DeleteLinksForLockerAsync"))
			{
				await _LinkClient.DeleteLinksForLockerAsync(lockerId).ConfigureAwait(false);
			}	
		}

		public async Task DeleteLinksForLockerAsync(Guid lockerId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteLinksForLockerAsync"))
			{
				await _LinkClient.DeleteLinksForLockerAsync(lockerId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The parameter is named id rather than linkId; it is forwarded positionally as the first
		/// argument, together with the flag.
		/// </summary>
		public async Task ToggleLinkEnabledAsync(Guid id, bool enabled)
		{
			using (Profiler.Step("ToggleLinkEnabledAsync"))
			{
				await _LinkClient.ToggleLinkEnabledAsync(id, enabled).ConfigureAwait(false);
			}
		}

		public async Task ToggleLinkEnabledAsync(Guid id, bool enabled, CancellationToken cancellationToken)
		{
			using (Profiler.Step("ToggleLinkEnabledAsync"))
			{
				await _LinkClient.ToggleLinkEnabledAsync(id, enabled, cancellationToken).ConfigureAwait(false);
			}
		}

		public async Task UpdateLinkAsync(LinkRemotingInformation linkInformation)
		{
			using (Profiler.Step("UpdateLinkAsync"))
			{
				await _LinkClient.UpdateLinkAsync(linkInformation).ConfigureAwait(false);
			}	
		}

		public async Task UpdateLinkAsync(LinkRemotingInformation linkInformation, CancellationToken cancellationToken)
		{
			using (Profiler.Step("UpdateLinkAsync"))
			{
				await _LinkClient.UpdateLinkAsync(linkInformation, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Five Guids of the same type are passed in a fixed order: link, adapter entity, adapter
		/// partition, locker entity, locker partition. Swapping any two would still compile, so the
		/// order here must match the inner signature exactly.
		/// </summary>
		public async Task AddManualConnectionAsync(Guid linkId, Guid adapterEntityId, Guid adapterPartitionId, Guid lockerEntityId, Guid lockerPartitionId)
		{
			using (Profiler.Step("AddManualConnectionAsync"))
			{
				await _LinkClient.AddManualConnectionAsync(linkId, adapterEntityId, adapterPartitionId, lockerEntityId, lockerPartitionId).ConfigureAwait(false);
			}	
		}

		public async Task AddManualConnectionAsync(Guid linkId, Guid adapterEntityId, Guid adapterPartitionId, Guid lockerEntityId, Guid lockerPartitionId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("AddManualConnectionAsync"))
			{
				await _LinkClient.AddManualConnectionAsync(linkId, adapterEntityId, adapterPartitionId, lockerEntityId, lockerPartitionId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Takes the same five Guids in the same order as AddManualConnectionAsync. The two calls
		/// only act on the same connection if a caller supplies matching values to both.
		/// </summary>
		public async Task RemoveConnectionAsync(Guid linkId, Guid adapterEntityId, Guid adapterPartitionId, Guid lockerEntityId, Guid lockerPartitionId)
		{
			using (Profiler.Step("RemoveConnectionAsync"))
			{
				await _LinkClient.RemoveConnectionAsync(linkId, adapterEntityId, adapterPartitionId, lockerEntityId, lockerPartitionId).ConfigureAwait(false);
			}	
		}

		public async Task RemoveConnectionAsync(Guid linkId, Guid adapterEntityId, Guid adapterPartitionId, Guid lockerEntityId, Guid lockerPartitionId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("RemoveConnectionAsync"))
			{
				await _LinkClient.RemoveConnectionAsync(linkId, adapterEntityId, adapterPartitionId, lockerEntityId, lockerPartitionId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Takes only the locker side of a connection: the link ID, then the locker entity and
		/// partition.
		/// </summary>
		public async Task RemoveConnectionForLockerAsync(Guid linkId, Guid lockerEntityId, Guid lockerPartitionId)
		{
			using (Profiler.Step("RemoveConnectionForLockerAsync"))
			{
				await _LinkClient.RemoveConnectionForLockerAsync(linkId, lockerEntityId, lockerPartitionId).ConfigureAwait(false);
			}	
		}

		public async Task RemoveConnectionForLockerAsync(Guid linkId, Guid lockerEntityId, Guid lockerPartitionId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("RemoveConnectionForLockerAsync"))
			{
				await _LinkClient.RemoveConnectionForLockerAsync(linkId, lockerEntityId, lockerPartitionId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The adapter-side counterpart of RemoveConnectionForLockerAsync, forwarding the link ID
		/// and then the adapter entity and partition.
		/// </summary>
		public async Task RemoveConnectionForAdapterAsync(Guid linkId, Guid adapterEntityId, Guid adapterPartitionId)
		{
			using (Profiler.Step("RemoveConnectionForAdapterAsync"))
			{
				await _LinkClient.RemoveConnectionForAdapterAsync(linkId, adapterEntityId, adapterPartitionId).ConfigureAwait(false);
			}	
		}

		public async Task RemoveConnectionForAdapterAsync(Guid linkId, Guid adapterEntityId, Guid adapterPartitionId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("RemoveConnectionForAdapterAsync"))
			{
				await _LinkClient.RemoveConnectionForAdapterAsync(linkId, adapterEntityId, adapterPartitionId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Returns the inner client's collection as is. This wrapper does not filter it, so any
		/// difference from GetManualConnectionsForLinkAsync comes entirely from the inner client.
		/// </summary>
		public async Task<ObservableCollection<ConnectionRemotingInformation>> GetAllConnectionsForLinkAsync(Guid linkId)
		{
			using (Profiler.Step("GetAllConnectionsForLinkAsync"))
			{
				return await _LinkClient.GetAllConnectionsForLinkAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<ConnectionRemotingInformation>> GetAllConnectionsForLinkAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetAllConnectionsForLinkAsync"))
			{
				return await _LinkClient.GetAllConnectionsForLinkAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<ConnectionRemotingInformation>> GetManualConnectionsForLinkAsync(Guid linkId)
		{
			using (Profiler.Step("GetManualConnectionsForLinkAsync"))
			{
				return await _LinkClient.GetManualConnectionsForLinkAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<ConnectionRemotingInformation>> GetManualConnectionsForLinkAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetManualConnectionsForLinkAsync"))
			{
				return await _LinkClient.GetManualConnectionsForLinkAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Lookup keyed by adapterId; the resulting collection object passes through unchanged.
		/// </summary>
		public async Task<ObservableCollection<LinkRemotingInformation>> GetLinksForAdapterAsync(Guid adapterId)
		{
			using (Profiler.Step("GetLinksForAdapterAsync"))
			{
				return await _LinkClient.GetLinksForAdapterAsync(adapterId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<LinkRemotingInformation>> GetLinksForAdapterAsync(Guid adapterId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetLinksForAdapterAsync"))
			{
				return await _LinkClient.GetLinksForAdapterAsync(adapterId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Lookup keyed by lockerId; the resulting collection object passes through unchanged.
		/// </summary>
		public async Task<ObservableCollection<LinkRemotingInformation>> GetLinksForLockerAsync(Guid lockerId)
		{
			using (Profiler.Step("GetLinksForLockerAsync"))
			{
				return await _LinkClient.GetLinksForLockerAsync(lockerId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<LinkRemotingInformation>> GetLinksForLockerAsync(Guid lockerId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetLinksForLockerAsync"))
			{
				return await _LinkClient.GetLinksForLockerAsync(lockerId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Returns a single LinkRemotingInformation. If the inner client returns null for an
		/// unknown link, that null reaches the caller, since nothing here inspects the value.
		/// </summary>
		public async Task<LinkRemotingInformation> GetLinkInformationAsync(Guid linkId)
		{
			using (Profiler.Step("GetLinkInformationAsync"))
			{
				return await _LinkClient.GetLinkInformationAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<LinkRemotingInformation> GetLinkInformationAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetLinkInformationAsync"))
			{
				return await _LinkClient.GetLinkInformationAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Takes no key, so one step times the whole fetch of all links, however many come back.
		/// </summary>
		public async Task<ObservableCollection<LinkRemotingInformation>> GetAllLinkInformationAsync()
		{
			using (Profiler.Step("GetAllLinkInformationAsync"))
			{
				return await _LinkClient.GetAllLinkInformationAsync().ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<LinkRemotingInformation>> GetAllLinkInformationAsync(CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetAllLinkInformationAsync"))
			{
				return await _LinkClient.GetAllLinkInformationAsync(cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The step measures only as long as the inner task takes to complete. How much of the
		/// synchronisation that covers depends on when the inner client completes its task.
		/// </summary>
		public async Task LinkBaselineSynchronizeAsync(Guid linkId)
		{
			using (Profiler.Step("LinkBaselineSynchronizeAsync"))
			{
				await _LinkClient.LinkBaselineSynchronizeAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task LinkBaselineSynchronizeAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("LinkBaselineSynchronizeAsync"))
			{
				await _LinkClient.LinkBaselineSynchronizeAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Same timing behaviour as the baseline pair above, under its own label.
		/// </summary>
		public async Task LinkChangesSynchronizeAsync(Guid linkId)
		{
			using (Profiler.Step("LinkChangesSynchronizeAsync"))
			{
				await _LinkClient.LinkChangesSynchronizeAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task LinkChangesSynchronizeAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("LinkChangesSynchronizeAsync"))
			{
				await _LinkClient.LinkChangesSynchronizeAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// A single forwarded call per link ID; nothing is cleared locally.
		/// </summary>
		public async Task ClearPendingSynchronizeChangesAsync(Guid linkId)
		{
			using (Profiler.Step("ClearPendingSynchronizeChangesAsync"))
			{
				await _LinkClient.ClearPendingSynchronizeChangesAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task ClearPendingSynchronizeChangesAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("ClearPendingSynchronizeChangesAsync"))
			{
				await _LinkClient.ClearPendingSynchronizeChangesAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Returns the timings collection object from the inner client unchanged.
		/// </summary>
		public async Task<ObservableCollection<ScheduleTimingInformation>> GetBaselineSynchronizeTimingsAsync(Guid linkId)
		{
			using (Profiler.Step("GetBaselineSynchronizeTimingsAsync"))
			{
				return await _LinkClient.GetBaselineSynchronizeTimingsAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<ScheduleTimingInformation>> GetBaselineSynchronizeTimingsAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetBaselineSynchronizeTimingsAsync"))
			{
				return await _LinkClient.GetBaselineSynchronizeTimingsAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Keyed by a parameter named id, forwarded as the first positional argument. The result is
		/// a collection of DateTime values passed through as produced.
		/// </summary>
		public async Task<ObservableCollection<DateTime>> GetBaselineSynchronizeNextRunAsync(Guid id)
		{
			using (Profiler.Step("GetBaselineSynchronizeNextRunAsync"))
			{
				return await _LinkClient.GetBaselineSynchronizeNextRunAsync(id).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<DateTime>> GetBaselineSynchronizeNextRunAsync(Guid id, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetBaselineSynchronizeNextRunAsync"))
			{
				return await _LinkClient.GetBaselineSynchronizeNextRunAsync(id, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Both Guids go on in the order id, timingId; the label string repeats the method name as
		/// written.
		/// </summary>
		public async Task<ObservableCollection<DateTime>> GetChangesBaselineSpecificNextRunAsync(Guid id, Guid timingId)
		{
			using (Profiler.Step("GetChangesBaselineSpecificNextRunAsync"))
			{
				return await _LinkClient.GetChangesBaselineSpecificNextRunAsync(id, timingId).ConfigureAwait(false);
			}
		}

		public async Task<ObservableCollection<DateTime>> GetChangesBaselineSpecificNextRunAsync(Guid id, Guid timingId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetChangesBaselineSpecificNextRunAsync"))
			{
				return await _LinkClient.GetChangesBaselineSpecificNextRunAsync(id, timingId, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// The timing object is forwarded by reference without being read, so the inner client sees
		/// the caller's own instance.
		/// </summary>
		public async Task AddBaselineSynchronizeTimingAsync(Guid linkId, ScheduleTimingInformation timing)
		{
			using (Profiler.Step("AddBaselineSynchronizeTimingAsync"))
			{
				await _LinkClient.AddBaselineSynchronizeTimingAsync(linkId, timing).ConfigureAwait(false);
			}	
		}

		public async Task AddBaselineSynchronizeTimingAsync(Guid linkId, ScheduleTimingInformation timing, CancellationToken cancellationToken)
		{
			using (Profiler.Step("AddBaselineSynchronizeTimingAsync"))
			{
				await _LinkClient.AddBaselineSynchronizeTimingAsync(linkId, timing, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Update takes a whole timing object; unlike delete, it takes no separate timing ID.
		/// </summary>
		public async Task UpdateBaselineSynchronizeTimingAsync(Guid linkId, ScheduleTimingInformation timing)
		{
			using (Profiler.Step("UpdateBaselineSynchronizeTimingAsync"))
			{
				await _LinkClient.UpdateBaselineSynchronizeTimingAsync(linkId, timing).ConfigureAwait(false);
			}	
		}

		public async Task UpdateBaselineSynchronizeTimingAsync(Guid linkId, ScheduleTimingInformation timing, CancellationToken cancellationToken)
		{
			using (Profiler.Step("UpdateBaselineSynchronizeTimingAsync"))
			{
				await _LinkClient.UpdateBaselineSynchronizeTimingAsync(linkId, timing, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Deletion is keyed by linkId and timingId in that order, both plain Guids, so their order
		/// is not checked by the compiler.
		/// </summary>
		public async Task DeleteBaselineSynchronizeTimingAsync(Guid linkId, Guid timingId)
		{
			using (Profiler.Step("DeleteBaselineSynchronizeTimingAsync"))
			{
				await _LinkClient.DeleteBaselineSynchronizeTimingAsync(linkId, timingId).ConfigureAwait(false);
			}	
		}

		public async Task DeleteBaselineSynchronizeTimingAsync(Guid linkId, Guid timingId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteBaselineSynchronizeTimingAsync"))
			{
				await _LinkClient.DeleteBaselineSynchronizeTimingAsync(linkId, timingId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Despite the Is prefix, it returns a SyncOperationResult rather than a bool, passed
		/// through from the inner client.
		/// </summary>
		public async Task<SyncOperationResult> IsBaselineSynchronizeFailingAsync(Guid linkId)
		{
			using (Profiler.Step("IsBaselineSynchronizeFailingAsync"))
			{
				return await _LinkClient.IsBaselineSynchronizeFailingAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<SyncOperationResult> IsBaselineSynchronizeFailingAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("IsBaselineSynchronizeFailingAsync"))
			{
				return await _LinkClient.IsBaselineSynchronizeFailingAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Changes-side counterpart of GetBaselineSynchronizeTimingsAsync; it returns the inner
		/// client's collection object.
		/// </summary>
		public async Task<ObservableCollection<ScheduleTimingInformation>> GetChangesSynchronizeTimingsAsync(Guid linkId)
		{
			using (Profiler.Step("GetChangesSynchronizeTimingsAsync"))
			{
				return await _LinkClient.GetChangesSynchronizeTimingsAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<ScheduleTimingInformation>> GetChangesSynchronizeTimingsAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetChangesSynchronizeTimingsAsync"))
			{
				return await _LinkClient.GetChangesSynchronizeTimingsAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Changes-side counterpart of GetBaselineSynchronizeNextRunAsync, keyed by id.
		/// </summary>
		public async Task<ObservableCollection<DateTime>> GetChangesSynchronizeNextRunAsync(Guid id)
		{
			using (Profiler.Step("GetChangesSynchronizeNextRunAsync"))
			{
				return await _LinkClient.GetChangesSynchronizeNextRunAsync(id).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<DateTime>> GetChangesSynchronizeNextRunAsync(Guid id, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetChangesSynchronizeNextRunAsync"))
			{
				return await _LinkClient.GetChangesSynchronizeNextRunAsync(id, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Forwards id and then timingId, matching the baseline variant's argument order.
		/// </summary>
		public async Task<ObservableCollection<DateTime>> GetChangesSynchronizeSpecificNextRunAsync(Guid id, Guid timingId)
		{
			using (Profiler.Step("GetChangesSynchronizeSpecificNextRunAsync"))
			{
				return await _LinkClient.GetChangesSynchronizeSpecificNextRunAsync(id, timingId).ConfigureAwait(false);
			}
		}

		public async Task<ObservableCollection<DateTime>> GetChangesSynchronizeSpecificNextRunAsync(Guid id, Guid timingId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetChangesSynchronizeSpecificNextRunAsync"))
			{
				return await _LinkClient.GetChangesSynchronizeSpecificNextRunAsync(id, timingId, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Forwards the caller's timing instance unchanged, just as the baseline add does.
		/// </summary>
		public async Task AddChangesSynchronizeTimingAsync(Guid linkId, ScheduleTimingInformation timing)
		{
			using (Profiler.Step("AddChangesSynchronizeTimingAsync"))
			{
				await _LinkClient.AddChangesSynchronizeTimingAsync(linkId, timing).ConfigureAwait(false);
			}	
		}

		public async Task AddChangesSynchronizeTimingAsync(Guid linkId, ScheduleTimingInformation timing, CancellationToken cancellationToken)
		{
			using (Profiler.Step("AddChangesSynchronizeTimingAsync"))
			{
				await _LinkClient.AddChangesSynchronizeTimingAsync(linkId, timing, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Forwards linkId and the timing object, as the baseline update does.
		/// </summary>
		public async Task UpdateChangesSynchronizeTimingAsync(Guid linkId, ScheduleTimingInformation timing)
		{
			using (Profiler.Step("UpdateChangesSynchronizeTimingAsync"))
			{
				await _LinkClient.UpdateChangesSynchronizeTimingAsync(linkId, timing).ConfigureAwait(false);
			}	
		}

		public async Task UpdateChangesSynchronizeTimingAsync(Guid linkId, ScheduleTimingInformation timing, CancellationToken cancellationToken)
		{
			using (Profiler.Step("UpdateChangesSynchronizeTimingAsync"))
			{
				await _LinkClient.UpdateChangesSynchronizeTimingAsync(linkId, timing, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Forwards linkId and then timingId, both plain Guids.
		/// </summary>
		public async Task DeleteChangesSynchronizeTimingAsync(Guid linkId, Guid timingId)
		{
			using (Profiler.Step("DeleteChangesSynchronizeTimingAsync"))
			{
				await _LinkClient.DeleteChangesSynchronizeTimingAsync(linkId, timingId).ConfigureAwait(false);
			}	
		}

		public async Task DeleteChangesSynchronizeTimingAsync(Guid linkId, Guid timingId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteChangesSynchronizeTimingAsync"))
			{
				await _LinkClient.DeleteChangesSynchronizeTimingAsync(linkId, timingId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Returns the inner SyncOperationResult untouched, as the baseline variant does.
		/// </summary>
		public async Task<SyncOperationResult> IsChangesSynchronizeFailingAsync(Guid linkId)
		{
			using (Profiler.Step("IsChangesSynchronizeFailingAsync"))
			{
				return await _LinkClient.IsChangesSynchronizeFailingAsync(linkId).ConfigureAwait(false);
			}
		}

		public async Task<SyncOperationResult> IsChangesSynchronizeFailingAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("IsChangesSynchronizeFailingAsync"))
			{
				return await _LinkClient.IsChangesSynchronizeFailingAsync(linkId, cancellationToken).ConfigureAwait(false);
			}
		}	

		/// <summary>
		/// This await and the matching ones in the change-list, link-image and timing-toggle
		/// methods have no ConfigureAwait(false). Their continuation, which disposes the step,
		/// resumes on the captured synchronization context when there is one. Everywhere else in
		/// the class the continuation may run on any thread.
		/// </summary>
		public async Task<ObservableCollection<ChangeInformation>> GetIncomingChangesAsync(Guid linkId)
		{
			using (Profiler.Step("GetIncomingChangesAsync"))
			{
				return await _LinkClient.GetIncomingChangesAsync(linkId);
			}
		}

		/// <summary>
		/// Same as the overload above, with the token passed through and the same capture of
		/// context on the await.
		/// </summary>
		public async Task<ObservableCollection<ChangeInformation>> GetIncomingChangesAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetIncomingChangesAsync"))
			{
				return await _LinkClient.GetIncomingChangesAsync(linkId, cancellationToken);
			}
		}

		/// <summary>
		/// Outgoing counterpart of GetIncomingChangesAsync, with the same await form.
		/// </summary>
		public async Task<ObservableCollection<ChangeInformation>> GetOutgoingChangesAsync(Guid linkId)
		{
			using (Profiler.Step("GetOutgoingChangesAsync"))
			{
				return await _LinkClient.GetOutgoingChangesAsync(linkId);
			}
		}

		/// <summary>
		/// Token-taking variant; the token goes to the inner overload unchanged.
		/// </summary>
		public async Task<ObservableCollection<ChangeInformation>> GetOutgoingChangesAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetOutgoingChangesAsync"))
			{
				return await _LinkClient.GetOutgoingChangesAsync(linkId, cancellationToken);
			}
		}

		/// <summary>
		/// The filter object is forwarded as given. The incoming and outgoing filter sets are
		/// separate methods on the inner client, and this wrapper keeps them apart only by calling
		/// the matching one.
		/// </summary>
		public async Task AddIncomingFilterAsync(Guid linkId, FilterRemotingInformation filter)
		{
			using (Profiler.Step("AddIncomingFilterAsync"))
			{
				await _LinkClient.AddIncomingFilterAsync(linkId, filter).ConfigureAwait(false);
			}	
		}

		public async Task AddIncomingFilterAsync(Guid linkId, FilterRemotingInformation filter, CancellationToken cancellationToken)
		{
			using (Profiler.Step("AddIncomingFilterAsync"))
			{
				await _LinkClient.AddIncomingFilterAsync(linkId, filter, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Update forwards the whole filter object; no ID is extracted here.
		/// </summary>
		public async Task UpdateIncomingFilterAsync(Guid linkId, FilterRemotingInformation filter)
		{
			using (Profiler.Step("UpdateIncomingFilterAsync"))
			{
				await _LinkClient.UpdateIncomingFilterAsync(linkId, filter).ConfigureAwait(false);
			}	
		}

		public async Task UpdateIncomingFilterAsync(Guid linkId, FilterRemotingInformation filter, CancellationToken cancellationToken)
		{
			using (Profiler.Step("UpdateIncomingFilterAsync"))
			{
				await _LinkClient.UpdateIncomingFilterAsync(linkId, filter, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Deletes one filter by its Guid.
		/// </summary>
		public async Task DeleteIncomingFilterAsync(Guid linkId, Guid filterId)
		{
			using (Profiler.Step("DeleteIncomingFilterAsync"))
			{
				await _LinkClient.DeleteIncomingFilterAsync(linkId, filterId).ConfigureAwait(false);
			}	
		}

		public async Task DeleteIncomingFilterAsync(Guid linkId, Guid filterId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteIncomingFilterAsync"))
			{
				await _LinkClient.DeleteIncomingFilterAsync(linkId, filterId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The sequence of IDs is not enumerated here, only handed over. A deferred or lazily built
		/// sequence is therefore first evaluated inside the inner client, inside this step's
		/// timing. An empty sequence is forwarded like any other.
		/// </summary>
		public async Task DeleteIncomingFiltersAsync(Guid linkId, IEnumerable<Guid> filterIds)
		{
			using (Profiler.Step("DeleteIncomingFiltersAsync"))
			{
				await _LinkClient.DeleteIncomingFiltersAsync(linkId, filterIds).ConfigureAwait(false);
			}	
		}

		public async Task DeleteIncomingFiltersAsync(Guid linkId, IEnumerable<Guid> filterIds, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteIncomingFiltersAsync"))
			{
				await _LinkClient.DeleteIncomingFiltersAsync(linkId, filterIds, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Returns the inner client's collection object for the incoming side.
		/// </summary>
		public async Task<ObservableCollection<FilterRemotingInformation>> GetIncomingFiltersAsync(Guid linkId)
		{
			using (Profiler.Step("GetIncomingFiltersAsync"))
			{
				return await _LinkClient.GetIncomingFiltersAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<FilterRemotingInformation>> GetIncomingFiltersAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetIncomingFiltersAsync"))
			{
				return await _LinkClient.GetIncomingFiltersAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Outgoing counterpart of AddIncomingFilterAsync.
		/// </summary>
		public async Task AddOutgoingFilterAsync(Guid linkId, FilterRemotingInformation filter)
		{
			using (Profiler.Step("AddOutgoingFilterAsync"))
			{
				await _LinkClient.AddOutgoingFilterAsync(linkId, filter).ConfigureAwait(false);
			}	
		}

		public async Task AddOutgoingFilterAsync(Guid linkId, FilterRemotingInformation filter, CancellationToken cancellationToken)
		{
			using (Profiler.Step("AddOutgoingFilterAsync"))
			{
				await _LinkClient.AddOutgoingFilterAsync(linkId, filter, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Outgoing counterpart of UpdateIncomingFilterAsync.
		/// </summary>
		public async Task UpdateOutgoingFilterAsync(Guid linkId, FilterRemotingInformation filter)
		{
			using (Profiler.Step("UpdateOutgoingFilterAsync"))
			{
				await _LinkClient.UpdateOutgoingFilterAsync(linkId, filter).ConfigureAwait(false);
			}	
		}

		public async Task UpdateOutgoingFilterAsync(Guid linkId, FilterRemotingInformation filter, CancellationToken cancellationToken)
		{
			using (Profiler.Step("UpdateOutgoingFilterAsync"))
			{
				await _LinkClient.UpdateOutgoingFilterAsync(linkId, filter, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Outgoing counterpart of DeleteIncomingFilterAsync.
		/// </summary>
		public async Task DeleteOutgoingFilterAsync(Guid linkId, Guid filterId)
		{
			using (Profiler.Step("DeleteOutgoingFilterAsync"))
			{
				await _LinkClient.DeleteOutgoingFilterAsync(linkId, filterId).ConfigureAwait(false);
			}	
		}

		public async Task DeleteOutgoingFilterAsync(Guid linkId, Guid filterId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteOutgoingFilterAsync"))
			{
				await _LinkClient.DeleteOutgoingFilterAsync(linkId, filterId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// As with the incoming variant, the ID sequence is passed on without being enumerated, so
		/// any deferred evaluation happens inside the inner call.
		/// </summary>
		public async Task DeleteOutgoingFiltersAsync(Guid linkId, IEnumerable<Guid> filterIds)
		{
			using (Profiler.Step("DeleteOutgoingFiltersAsync"))
			{
				await _LinkClient.DeleteOutgoingFiltersAsync(linkId, filterIds).ConfigureAwait(false);
			}	
		}

		public async Task DeleteOutgoingFiltersAsync(Guid linkId, IEnumerable<Guid> filterIds, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteOutgoingFiltersAsync"))
			{
				await _LinkClient.DeleteOutgoingFiltersAsync(linkId, filterIds, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Outgoing counterpart of GetIncomingFiltersAsync.
		/// </summary>
		public async Task<ObservableCollection<FilterRemotingInformation>> GetOutgoingFiltersAsync(Guid linkId)
		{
			using (Profiler.Step("GetOutgoingFiltersAsync"))
			{
				return await _LinkClient.GetOutgoingFiltersAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<FilterRemotingInformation>> GetOutgoingFiltersAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetOutgoingFiltersAsync"))
			{
				return await _LinkClient.GetOutgoingFiltersAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Joins follow the same add, update, delete-one, delete-many and get set as filters, each
		/// forwarded with its linkId first.
		/// </summary>
		public async Task AddJoinAsync(Guid linkId, JoinRemotingInformation join)
		{
			using (Profiler.Step("AddJoinAsync"))
			{
				await _LinkClient.AddJoinAsync(linkId, join).ConfigureAwait(false);
			}	
		}

		public async Task AddJoinAsync(Guid linkId, JoinRemotingInformation join, CancellationToken cancellationToken)
		{
			using (Profiler.Step("AddJoinAsync"))
			{
				await _LinkClient.AddJoinAsync(linkId, join, cancellationToken).ConfigureAwait(false);
			}	
		}

		public async Task UpdateJoinAsync(Guid linkId, JoinRemotingInformation join)
		{
			using (Profiler.Step("UpdateJoinAsync"))
			{
				await _LinkClient.UpdateJoinAsync(linkId, join).ConfigureAwait(false);
			}	
		}

		public async Task UpdateJoinAsync(Guid linkId, JoinRemotingInformation join, CancellationToken cancellationToken)
		{
			using (Profiler.Step("UpdateJoinAsync"))
			{
				await _LinkClient.UpdateJoinAsync(linkId, join, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Deletes one join by joinId.
		/// </summary>
		public async Task DeleteJoinAsync(Guid linkId, Guid joinId)
		{
			using (Profiler.Step("DeleteJoinAsync"))
			{
				await _LinkClient.DeleteJoinAsync(linkId, joinId).ConfigureAwait(false);
			}	
		}

		public async Task DeleteJoinAsync(Guid linkId, Guid joinId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteJoinAsync"))
			{
				await _LinkClient.DeleteJoinAsync(linkId, joinId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The joinIds sequence is forwarded without enumeration.
		/// </summary>
		public async Task DeleteJoinsAsync(Guid linkId, IEnumerable<Guid> joinIds)
		{
			using (Profiler.Step("DeleteJoinsAsync"))
			{
				await _LinkClient.DeleteJoinsAsync(linkId, joinIds).ConfigureAwait(false);
			}	
		}

		public async Task DeleteJoinsAsync(Guid linkId, IEnumerable<Guid> joinIds, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteJoinsAsync"))
			{
				await _LinkClient.DeleteJoinsAsync(linkId, joinIds, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Returns the inner client's collection of joins as produced.
		/// </summary>
		public async Task<ObservableCollection<JoinRemotingInformation>> GetJoinsAsync(Guid linkId)
		{
			using (Profiler.Step("GetJoinsAsync"))
			{
				return await _LinkClient.GetJoinsAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<JoinRemotingInformation>> GetJoinsAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetJoinsAsync"))
			{
				return await _LinkClient.GetJoinsAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Mappings use the same add, update, delete and get set as joins and filters.
		/// </summary>
		public async Task AddMappingAsync(Guid linkId, MappingRemotingInformation mapping)
		{
			using (Profiler.Step("AddMappingAsync"))
			{
				await _LinkClient.AddMappingAsync(linkId, mapping).ConfigureAwait(false);
			}	
		}

		public async Task AddMappingAsync(Guid linkId, MappingRemotingInformation mapping, CancellationToken cancellationToken)
		{
			using (Profiler.Step("AddMappingAsync"))
			{
				await _LinkClient.AddMappingAsync(linkId, mapping, cancellationToken).ConfigureAwait(false);
			}	
		}

		public async Task UpdateMappingAsync(Guid linkId, MappingRemotingInformation mapping)
		{
			using (Profiler.Step("UpdateMappingAsync"))
			{
				await _LinkClient.UpdateMappingAsync(linkId, mapping).ConfigureAwait(false);
			}	
		}

		public async Task UpdateMappingAsync(Guid linkId, MappingRemotingInformation mapping, CancellationToken cancellationToken)
		{
			using (Profiler.Step("UpdateMappingAsync"))
			{
				await _LinkClient.UpdateMappingAsync(linkId, mapping, cancellationToken).ConfigureAwait(false);
			}	
		}

		public async Task DeleteMappingAsync(Guid linkId, Guid mappingId)
		{
			using (Profiler.Step("DeleteMappingAsync"))
			{
				await _LinkClient.DeleteMappingAsync(linkId, mappingId).ConfigureAwait(false);
			}	
		}

		public async Task DeleteMappingAsync(Guid linkId, Guid mappingId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteMappingAsync"))
			{
				await _LinkClient.DeleteMappingAsync(linkId, mappingId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The mappingIds sequence is forwarded without enumeration.
		/// </summary>
		public async Task DeleteMappingsAsync(Guid linkId, IEnumerable<Guid> mappingIds)
		{
			using (Profiler.Step("DeleteMappingsAsync"))
			{
				await _LinkClient.DeleteMappingsAsync(linkId, mappingIds).ConfigureAwait(false);
			}	
		}

		public async Task DeleteMappingsAsync(Guid linkId, IEnumerable<Guid> mappingIds, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteMappingsAsync"))
			{
				await _LinkClient.DeleteMappingsAsync(linkId, mappingIds, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Returns the inner client's collection of mappings as produced.
		/// </summary>
		public async Task<ObservableCollection<MappingRemotingInformation>> GetMappingsAsync(Guid linkId)
		{
			using (Profiler.Step("GetMappingsAsync"))
			{
				return await _LinkClient.GetMappingsAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<MappingRemotingInformation>> GetMappingsAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetMappingsAsync"))
			{
				return await _LinkClient.GetMappingsAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Hands the whole mappings sequence to the inner client in one call. The wrapper does not
		/// iterate it, so the step times a single inner request however many mappings the sequence
		/// yields.
		/// </summary>
		public async Task SaveMappingsAsync(Guid linkId, IEnumerable<MappingRemotingInformation> mappings)
		{
			using (Profiler.Step("SaveMappingsAsync"))
			{
				await _LinkClient.SaveMappingsAsync(linkId, mappings).ConfigureAwait(false);
			}	
		}

		public async Task SaveMappingsAsync(Guid linkId, IEnumerable<MappingRemotingInformation> mappings, CancellationToken cancellationToken)
		{
			using (Profiler.Step("SaveMappingsAsync"))
			{
				await _LinkClient.SaveMappingsAsync(linkId, mappings, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Keyed by partitionId rather than a link ID; the priority object is returned as the inner
		/// client produced it.
		/// </summary>
		public async Task<PriorityRemotingInformation> GetPartitionPriorityAsync(Guid partitionId)
		{
			using (Profiler.Step("GetPartitionPriorityAsync"))
			{
				return await _LinkClient.GetPartitionPriorityAsync(partitionId).ConfigureAwait(false);
			}	
		}

		public async Task<PriorityRemotingInformation> GetPartitionPriorityAsync(Guid partitionId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetPartitionPriorityAsync"))
			{
				return await _LinkClient.GetPartitionPriorityAsync(partitionId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Returns the provisioning object for one link, passed through unchanged.
		/// </summary>
		public async Task<ProvisioningRemotingInformation> GetProvisioningInformationAsync(Guid linkId)
		{
			using (Profiler.Step("GetProvisioningInformationAsync"))
			{
				return await _LinkClient.GetProvisioningInformationAsync(linkId).ConfigureAwait(false);
			}	
		}

		public async Task<ProvisioningRemotingInformation> GetProvisioningInformationAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetProvisioningInformationAsync"))
			{
				return await _LinkClient.GetProvisioningInformationAsync(linkId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The linkId, the incoming flag and the step value go on in the same order. They select
		/// which task list the inner client returns, and the collection object comes back
		/// untouched.
		/// </summary>
		public async Task<ObservableCollection<BasicProvisioningTaskInformation>> GetAllProvisioningTaskInformationAsync(Guid linkId, bool incoming, ProvisioningStep step)
		{
			using (Profiler.Step("GetAllProvisioningTaskInformationAsync"))
			{
				return await _LinkClient.GetAllProvisioningTaskInformationAsync(linkId, incoming, step).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<BasicProvisioningTaskInformation>> GetAllProvisioningTaskInformationAsync(Guid linkId, bool incoming, ProvisioningStep step, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetAllProvisioningTaskInformationAsync"))
			{
				return await _LinkClient.GetAllProvisioningTaskInformationAsync(linkId, incoming, step, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Three bool parameters follow linkId: incoming, provisioning and enabled. The compiler
		/// cannot catch a swap between them, so any change to this signature must keep the
		/// positional order identical to the inner call.
		/// </summary>
		public async Task SetProvisioningStatusAsync(Guid linkId, bool incoming, bool provisioning, bool enabled)
		{
			using (Profiler.Step("SetProvisioningStatusAsync"))
			{
				await _LinkClient.SetProvisioningStatusAsync(linkId, incoming, provisioning, enabled).ConfigureAwait(false);
			}	
		}

		public async Task SetProvisioningStatusAsync(Guid linkId, bool incoming, bool provisioning, bool enabled, CancellationToken cancellationToken)
		{
			using (Profiler.Step("SetProvisioningStatusAsync"))
			{
				await _LinkClient.SetProvisioningStatusAsync(linkId, incoming, provisioning, enabled, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Uses the same four-part key as GetPowerShellProvisioningTaskAsync, but returns
		/// BasicProvisioningTaskInformation instead.
		/// </summary>
		public async Task<BasicProvisioningTaskInformation> GetProvisioningTaskInformationAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId)
		{
			using (Profiler.Step("GetProvisioningTaskInformationAsync"))
			{
				return await _LinkClient.GetProvisioningTaskInformationAsync(linkId, incoming, step, taskId).ConfigureAwait(false);
			}	
		}

		public async Task<BasicProvisioningTaskInformation> GetProvisioningTaskInformationAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetProvisioningTaskInformationAsync"))
			{
				return await _LinkClient.GetProvisioningTaskInformationAsync(linkId, incoming, step, taskId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Deletes the task identified by that four-part key.
		/// </summary>
		public async Task DeleteProvisioningTaskAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId)
		{
			using (Profiler.Step("DeleteProvisioningTaskAsync"))
			{
				await _LinkClient.DeleteProvisioningTaskAsync(linkId, incoming, step, taskId).ConfigureAwait(false);
			}	
		}

		public async Task DeleteProvisioningTaskAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("DeleteProvisioningTaskAsync"))
			{
				await _LinkClient.DeleteProvisioningTaskAsync(linkId, incoming, step, taskId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Each move is one forwarded call; how far a task moves and what happens at the top of the
		/// list is decided by the inner client.
		/// </summary>
		public async Task MoveProvisioningTaskUpAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId)
		{
			using (Profiler.Step("MoveProvisioningTaskUpAsync"))
			{
				await _LinkClient.MoveProvisioningTaskUpAsync(linkId, incoming, step, taskId).ConfigureAwait(false);
			}	
		}

		public async Task MoveProvisioningTaskUpAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("MoveProvisioningTaskUpAsync"))
			{
				await _LinkClient.MoveProvisioningTaskUpAsync(linkId, incoming, step, taskId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Counterpart of MoveProvisioningTaskUpAsync.
		/// </summary>
		public async Task MoveProvisioningTaskDownAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId)
		{
			using (Profiler.Step("MoveProvisioningTaskDownAsync"))
			{
				await _LinkClient.MoveProvisioningTaskDownAsync(linkId, incoming, step, taskId).ConfigureAwait(false);
			}	
		}

		public async Task MoveProvisioningTaskDownAsync(Guid linkId, bool incoming, ProvisioningStep step, Guid taskId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("MoveProvisioningTaskDownAsync"))
			{
				await _LinkClient.MoveProvisioningTaskDownAsync(linkId, incoming, step, taskId, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The field string and the priorities sequence are forwarded as given; the sequence is not
		/// enumerated here, and a null or empty field name is not rejected.
		/// </summary>
		public async Task SetPartitionFieldPriorityAsync(Guid partitionId, string field, IEnumerable<Guid> priorities)
		{
			using (Profiler.Step("SetPartitionFieldPriorityAsync"))
			{
				await _LinkClient.SetPartitionFieldPriorityAsync(partitionId, field, priorities).ConfigureAwait(false);
			}	
		}

		public async Task SetPartitionFieldPriorityAsync(Guid partitionId, string field, IEnumerable<Guid> priorities, CancellationToken cancellationToken)
		{
			using (Profiler.Step("SetPartitionFieldPriorityAsync"))
			{
				await _LinkClient.SetPartitionFieldPriorityAsync(partitionId, field, priorities, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Takes the whole priority configuration object and forwards it unread.
		/// </summary>
		public async Task SetPartitionPriorityAsync(PriorityRemotingInformation priorityConfiguration)
		{
			using (Profiler.Step("SetPartitionPriorityAsync"))
			{
				await _LinkClient.SetPartitionPriorityAsync(priorityConfiguration).ConfigureAwait(false);
			}	
		}

		public async Task SetPartitionPriorityAsync(PriorityRemotingInformation priorityConfiguration, CancellationToken cancellationToken)
		{
			using (Profiler.Step("SetPartitionPriorityAsync"))
			{
				await _LinkClient.SetPartitionPriorityAsync(priorityConfiguration, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// The parameter is singular in name but takes a sequence of field names, forwarded without
		/// enumeration. One PriorityFieldRemotingInformation comes back from the inner client.
		/// </summary>
		public async Task<PriorityFieldRemotingInformation> GetPartitionFieldPriorityAsync(Guid partitionId, IEnumerable<string> field)
		{
			using (Profiler.Step("GetPartitionFieldPriorityAsync"))
			{
				return await _LinkClient.GetPartitionFieldPriorityAsync(partitionId, field).ConfigureAwait(false);
			}	
		}

		public async Task<PriorityFieldRemotingInformation> GetPartitionFieldPriorityAsync(Guid partitionId, IEnumerable<string> field, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetPartitionFieldPriorityAsync"))
			{
				return await _LinkClient.GetPartitionFieldPriorityAsync(partitionId, field, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Forwards a System.Type value to the inner client; the wrapper does nothing with it
		/// besides passing it on.
		/// </summary>
		public async Task<ObservableCollection<LinkRemotingInformation>> GetLinksWithMappingOperatorTypeAsync(Type type)
		{
			using (Profiler.Step("GetLinksWithMappingOperatorTypeAsync"))
			{
				return await _LinkClient.GetLinksWithMappingOperatorTypeAsync(type).ConfigureAwait(false);
			}	
		}

		public async Task<ObservableCollection<LinkRemotingInformation>> GetLinksWithMappingOperatorTypeAsync(Type type, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetLinksWithMappingOperatorTypeAsync"))
			{
				return await _LinkClient.GetLinksWithMappingOperatorTypeAsync(type, cancellationToken).ConfigureAwait(false);
			}	
		}

		/// <summary>
		/// Returns the inner FileResponse object itself. The step closes once the response object
		/// is obtained, so any later reading of its content is outside this timing.
		/// </summary>
		public async Task<FileResponse> GetLinkImageAsync(Guid linkId)
		{
			using (Profiler.Step("GetLinkImageAsync"))
			{
				return await _LinkClient.GetLinkImageAsync(linkId);
			}		
		}

		public async Task<FileResponse> GetLinkImageAsync(Guid linkId, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetLinkImageAsync"))
			{
				return await _LinkClient.GetLinkImageAsync(linkId, cancellationToken);
			}		
		}

		/// <summary>
		/// Forwards linkId, then timingId, then the flag, awaited without ConfigureAwait(false)
		/// like the change-list methods.
		/// </summary>
		public async Task ToggleBaselineTimingEnabledAsync(Guid linkId, Guid timingId, bool enabled)
		{
			using (Profiler.Step("ToggleBaselineTimingEnabledAsync"))
			{
				await _LinkClient.ToggleBaselineTimingEnabledAsync(linkId, timingId, enabled);
			}
		}

		public async Task ToggleBaselineTimingEnabledAsync(Guid linkId, Guid timingId, bool enabled, CancellationToken cancellationToken)
		{
			using (Profiler.Step("ToggleBaselineTimingEnabledAsync"))
			{
				await _LinkClient.ToggleBaselineTimingEnabledAsync(linkId, timingId, enabled, cancellationToken);
			}
		}

		/// <summary>
		/// Change-polling counterpart of ToggleBaselineTimingEnabledAsync, with the same argument
		/// order and await form.
		/// </summary>
		public async Task ToggleChangePollingTimingEnabledAsync(Guid linkId, Guid timingId, bool enabled)
		{
			using (Profiler.Step("ToggleChangePollingTimingEnabledAsync"))
			{
				await _LinkClient.ToggleChangePollingTimingEnabledAsync(linkId, timingId, enabled);
			}
		}

		/// <summary>
		/// The last pair in the class. Like every method above, it opens a step named after itself
		/// and forwards its arguments unchanged. The step is disposed once the inner task
		/// completes.
		/// </summary>
		public async Task ToggleChangePollingTimingEnabledAsync(Guid linkId, Guid timingId, bool enabled, CancellationToken cancellationToken)
		{
			using (Profiler.Step("ToggleChangePollingTimingEnabledAsync"))
			{
				await _LinkClient.ToggleChangePollingTimingEnabledAsync(linkId, timingId, enabled, cancellationToken);
			}
		}
	}
}
