/*
 * Times connector statistics queries by forwarding each one unchanged to another
 * IConnectorStatisticsClient inside a MiniProfiler step named after the method. The methods come
 * in pairs: one takes only the connector id (or nothing, for the collection queries) and the other
 * adds a CancellationToken. Both members of a pair open a step with the same name and call the
 * matching overload on the wrapped client. Results, exceptions and cancellation come straight from
 * the wrapped client; only timing is added here.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using StackExchange.Profiling;
using Elmerio.Product.IdentityBroker;
using System.Collections.ObjectModel;

namespace Elmerio.Connect.Web.Client
{
	/// <summary>
	/// Provides a connector statistics client that wraps a different client in a MiniProfiler Step.
	/// </summary>
	public class ProfiledConnectorStatisticsClient
		: IConnectorStatisticsClient
	{
		/// <summary>
		/// This is the only instance state. It is assigned once and read by every method, so one
		/// wrapped client serves all calls made through this instance.
		/// </summary>
		readonly IConnectorStatisticsClient _DecoratedClient;

		/// <summary>
		/// This is evaluated per call, so a long-lived instance still records into the profiler of
		/// the request currently running, not one captured when the object was built.
		/// </summary>
		MiniProfiler Profiler { get { return MiniProfiler.Current; } }

		/// <summary>
		/// Constructs the client in a decorator pattern.
		/// </summary>
		public ProfiledConnectorStatisticsClient ( IConnectorStatisticsClient decoratedClient )
		{
			// Failing here surfaces a missing dependency where the object is wired up, rather than
			// later inside a profiled step.
			if ( decoratedClient == null )
				throw new ArgumentNullException ( "decoratedClient" );

			_DecoratedClient = decoratedClient;
		}

		public async Task<ConnectorStatistics> GetConnectorStatisticsAsync ( Guid id )
		{
			// The step opens when the method is called, before the wrapped call starts, and closes
			// when the awaited task completes, so the recorded time includes the whole call. If
			// the call throws, using still disposes the step before the exception reaches the
			// caller.
			using ( Profiler.Step ( "GetConnectorStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorStatisticsAsync ( id ).ConfigureAwait ( false );
		}

		/// <summary>
		/// The token is only passed through. If cancellation makes the wrapped task throw, the
		/// using block still closes the step.
		/// </summary>
		public async Task<ConnectorStatistics> GetConnectorStatisticsAsync ( Guid id, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetConnectorStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorStatisticsAsync ( id, cancellationToken ).ConfigureAwait ( false );
		}

		/// <summary>
		/// The id is forwarded as given; this layer does not check it, not even for Guid.Empty.
		/// </summary>
		public async Task<ConnectorOperationStatistics> GetConnectorOperationStatisticsAsync ( Guid id )
		{
			using ( Profiler.Step ( "GetConnectorOperationStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorOperationStatisticsAsync ( id ).ConfigureAwait ( false );
		}
		
		public async Task<ConnectorOperationStatistics> GetConnectorOperationStatisticsAsync ( Guid id, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetConnectorOperationStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorOperationStatisticsAsync ( id, cancellationToken ).ConfigureAwait ( false );
		}

		/// <summary>
		/// Each step name is a string literal copied from the method name, so renaming a method
		/// does not rename its step. Keep the two matched when editing.
		/// </summary>
		public async Task<ConnectorImportAllInformation> GetConnectorImportAllStatisticsAsync ( Guid id )
		{
			using ( Profiler.Step ( "GetConnectorImportAllStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorImportAllStatisticsAsync ( id ).ConfigureAwait ( false );
		}

		public async Task<ConnectorImportAllInformation> GetConnectorImportAllStatisticsAsync ( Guid id, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetConnectorImportAllStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorImportAllStatisticsAsync ( id, cancellationToken ).ConfigureAwait ( false );
		}

		public async Task<ConnectorImportChangesInformation> GetConnectorImportChangesStatisticsAsync ( Guid id )
		{
			using ( Profiler.Step ( "GetConnectorImportChangesStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorImportChangesStatisticsAsync ( id ).ConfigureAwait ( false );
		}

		public async Task<ConnectorImportChangesInformation> GetConnectorImportChangesStatisticsAsync ( Guid id, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetConnectorImportChangesStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorImportChangesStatisticsAsync ( id, cancellationToken ).ConfigureAwait ( false );
		}

		/// <summary>
		/// Because of ConfigureAwait(false), the step's disposal and the return of the result may
		/// run on a thread-pool thread instead of the caller's context.
		/// </summary>
		public async Task<ConnectorClearEntitiesInformation> GetConnectorClearEntitiesStatisticsAsync ( Guid id )
		{
			using ( Profiler.Step ( "GetConnectorClearEntitiesStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorClearEntitiesStatisticsAsync ( id ).ConfigureAwait ( false );
		}

		public async Task<ConnectorClearEntitiesInformation> GetConnectorClearEntitiesStatisticsAsync ( Guid id, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetConnectorClearEntitiesStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorClearEntitiesStatisticsAsync ( id, cancellationToken ).ConfigureAwait ( false );
		}

		public async Task<ConnectorSaveEntitiesInformation> GetConnectorSaveEntitiesStatisticsAsync ( Guid id )
		{
			using ( Profiler.Step ( "GetConnectorSaveEntitiesStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorSaveEntitiesStatisticsAsync ( id ).ConfigureAwait ( false );
		}

		public async Task<ConnectorSaveEntitiesInformation> GetConnectorSaveEntitiesStatisticsAsync ( Guid id, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetConnectorSaveEntitiesStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorSaveEntitiesStatisticsAsync ( id, cancellationToken ).ConfigureAwait ( false );
		}

		public async Task<ConnectorDeleteEntitiesInformation> GetConnectorDeleteEntitiesStatisticsAsync ( Guid id )
		{
			using ( Profiler.Step ( "GetConnectorDeleteEntitiesStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorDeleteEntitiesStatisticsAsync ( id ).ConfigureAwait ( false );
		}

		public async Task<ConnectorDeleteEntitiesInformation> GetConnectorDeleteEntitiesStatisticsAsync ( Guid id, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetConnectorDeleteEntitiesStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorDeleteEntitiesStatisticsAsync ( id, cancellationToken ).ConfigureAwait ( false );
		}

		/// <summary>
		/// The wrapped client's ChangeDetectionJobInformation is returned as the same object, with
		/// nothing transformed.
		/// </summary>
		public async Task<ChangeDetectionJobInformation> GetConnectorChangeDetectionStatisticsAsync ( Guid id )
		{
			using ( Profiler.Step ( "GetConnectorChangeDetectionStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorChangeDetectionStatisticsAsync( id ).ConfigureAwait ( false );
		}

		public async Task<ChangeDetectionJobInformation> GetConnectorChangeDetectionStatisticsAsync ( Guid id, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetConnectorChangeDetectionStatisticsAsync" ) )
				return await _DecoratedClient.GetConnectorChangeDetectionStatisticsAsync( id, cancellationToken ).ConfigureAwait ( false );
		}

		/// <summary>
		/// Collection queries take no id. The whole ObservableCollection from the wrapped client is
		/// returned under a single step, so it makes one timing entry however many connectors it
		/// holds.
		/// </summary>
		public async Task<ObservableCollection<ConnectorStatistics>> GetAllConnectorStatisticsAsync ()
		{
			using ( Profiler.Step ( "GetAllConnectorStatisticsAsync" ) )
				return await _DecoratedClient.GetAllConnectorStatisticsAsync ().ConfigureAwait ( false );
		}

		public async Task<ObservableCollection<ConnectorStatistics>> GetAllConnectorStatisticsAsync ( CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetAllConnectorStatisticsAsync" ) )
				return await _DecoratedClient.GetAllConnectorStatisticsAsync ( cancellationToken ).ConfigureAwait ( false );
		}

		public async Task<ObservableCollection<ConnectorStatistics>> GetRunningConnectorStatisticsAsync ()
		{
			using ( Profiler.Step ( "GetRunningConnectorStatisticsAsync" ) )
				return await _DecoratedClient.GetRunningConnectorStatisticsAsync ().ConfigureAwait ( false );
		}

		/// <summary>
		/// This shares its step name with the token-less overload, so profiler output does not show
		/// which variant was called.
		/// </summary>
		public async Task<ObservableCollection<ConnectorStatistics>> GetRunningConnectorStatisticsAsync ( CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetRunningConnectorStatisticsAsync" ) )
				return await _DecoratedClient.GetRunningConnectorStatisticsAsync ( cancellationToken ).ConfigureAwait ( false );
		}
	}
}
